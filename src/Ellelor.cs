/*
 * Tracks the player's score, health and collected music notes, and reacts to tagged trigger
 * colliders. Update redraws the text and health bar from these fields each frame and caches the
 * position and rotation used for explosion effects. When health is at or below zero, it loads the
 * "Main Menu" scene after Delay seconds. At the finish line, the number of notes claimed picks
 * which sound plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ellelor : MonoBehaviour
{
	public int score;
	public Text PlayerScore;
	public Text Defeat;
	public Text PlayerHP;

	public Text ClaimedNotes;
	public Image PlayerImageHP;

	public float Delay;

	public GameObject Explosion;
	public Vector3 ExplosionTransform;
	public Quaternion ExplosionRotation;

	public float PlayerMaxHealth;
	public float PlayerCurrentHealth;

	public AudioClip[] sounds;
	public AudioClip noise1;
	public AudioClip noise2;
	public AudioClip noise3;
	public AudioClip noise4;
	public AudioClip noise5;
	public int NotesClaimed;
	private AudioSource audio;



	// Start is called before the first frame update
	void Start()
	{
		// sounds needs at least five entries, or indexing it here throws.
		audio = GetComponent<AudioSource>();
		score = 0;
		NotesClaimed = 0;
		PlayerMaxHealth = 100f;
		PlayerCurrentHealth = PlayerMaxHealth;
		noise1 = sounds[0];
		noise2 = sounds[1];
		noise3 = sounds[2];
		noise4 = sounds[3];
		noise5 = sounds[4];
	}

	// Update is called once per frame
	void Update()
	{
		PlayerScore.text = "Score: " + score.ToString();
		PlayerHP.text = "Health: " + PlayerCurrentHealth.ToString();
		ClaimedNotes.text = "Claimed Notes: " + NotesClaimed.ToString();
		// Cached so OnTriggerEnter spawns explosions where the player stood on the last frame.
		ExplosionTransform = transform.position;
		ExplosionRotation = transform.rotation;
		// The bar's width is the health fraction. For example, 60 / 100 gives an x scale of 0.6.
		PlayerImageHP.rectTransform.localScale = new Vector3(PlayerCurrentHealth / PlayerMaxHealth, 1f, 1f);
		if (PlayerCurrentHealth <= 0)
		{
			PlayerCurrentHealth = 0;
			StartCoroutine(ExecuteAfterTime(Delay));
		}
		// Health pickups can overshoot. For example, 90 + 25 = 115 is cut back to 100 here on the
		// next frame.
		if (PlayerCurrentHealth > PlayerMaxHealth)
		{
			PlayerCurrentHealth = PlayerMaxHealth;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Coins")
		{
			score += 10;
			Destroy(other.gameObject);
		}

		// All five note tags add one to the same counter, so which note was taken does not matter.
		if (other.tag == "MusicNote1")
		{
			NotesClaimed++;
			Destroy(other.gameObject);
		}
		if (other.tag == "MusicNote2")
		{
			NotesClaimed++;
			Destroy(other.gameObject);
		}
		if (other.tag == "MusicNote3")
		{
			NotesClaimed++;
			Destroy(other.gameObject);
		}
		if (other.tag == "MusicNote4")
		{
			NotesClaimed++;
			Destroy(other.gameObject);
		}
		if (other.tag == "MusicNote5")
		{
			NotesClaimed++;
			Destroy(other.gameObject);
		}
		if (other.tag == "Explosion")
		{
			Debug.Log("Explosion");
			Instantiate(Explosion, ExplosionTransform, ExplosionRotation);
			// Starting from 100, two hits leave 20 and a third hit reaches the zero check in
			// Update.
			PlayerCurrentHealth -= 40f;
			Destroy(other.gameObject);
		}
		if (other.tag == "Health")
		{
			Debug.Log("Health");
			PlayerCurrentHealth += 25f;
			Destroy(other.gameObject);
		}

		if (other.tag == "FinishLine")
		{
			// A count of 0, or more than 5, matches no case, so no sound plays.
			switch (NotesClaimed)
			{
				case 1:
					{
						audio.PlayOneShot(noise1);
						break;
					}
				case 2:
					{
						audio.PlayOneShot(noise2);
						break;
					}
				case 3:
					{
						audio.PlayOneShot(noise3);
						break;
					}
				case 4:
					{
						audio.PlayOneShot(noise4);
						break;
					}
				case 5:
					{
						audio.PlayOneShot(noise5);
						break;
					}
			}
		}
	}

	IEnumerator ExecuteAfterTime(float time)
	{
		yield return new WaitForSeconds(time);
		SceneManager.LoadScene("Main Menu");
	}
}
