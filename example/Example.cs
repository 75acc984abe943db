// The start: it does the engine's part.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
	public static void Main(string[] args)
	{
		// Application.Quit only raises this event, so ending the process here is what makes
		// quitting from the menu stop the program.
		Application.quitting += () => System.Environment.Exit(0);
		Start();
		// Each argument is played in order and its result printed, then 50 more frames, five
		// seconds at 0.1 s each, show where the game ends up.
		foreach (var word in args)
			System.Console.WriteLine(Play(word));
		System.Console.WriteLine(Run(50));
	}

	public static void Start()
	{
		// Loading a scene clears every object and then calls its builder here, so each load
		// rebuilds the scene from nothing.
		SceneManager.BuildSettings["Main Menu"] = () => new GameObject().AddComponent<SceneLoadManagement>();
		SceneManager.BuildSettings["Level"] = Level;
		SceneManager.LoadScene("Main Menu");
	}

	static void Level()
	{
		var player = new GameObject { tag = "Player" };
		player.AddComponent<Collider>();
		player.AddComponent<AudioSource>();
		var ellelor = player.AddComponent<Ellelor>();
		ellelor.PlayerScore = Hud<Text>();
		ellelor.PlayerHP = Hud<Text>();
		ellelor.ClaimedNotes = Hud<Text>();
		ellelor.PlayerImageHP = Hud<Image>();
		ellelor.Explosion = new GameObject { name = "Explosion" };
		ellelor.Delay = 2f;
		ellelor.sounds = Enumerable.Range(1, 5).Select(i => new AudioClip { name = "Tune " + i }).ToArray();
		// The frame loop sends only Update, so Start is sent by hand once every field above is
		// set.
		player.SendMessage("Start");
		var finish = new GameObject { tag = "FinishLine" };
		finish.AddComponent<Collider>();
		finish.AddComponent<FinishLine>().Victory = Hud<Text>();
	}

	static T Hud<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	public static string Play(string word)
	{
		var ellelor = Object.FindObjectOfType<Ellelor>();
		if (ellelor != null)
		{
			var other = Object.FindObjectOfType<FinishLine>().GetComponent<Collider>();
			// Every other word becomes a fresh collider with that tag, while FinishLine reuses the
			// real one so the finish line's own handler sees the player.
			if (word != "FinishLine")
				other = new GameObject { tag = word }.AddComponent<Collider>();
			ellelor.gameObject.SendMessage("OnTriggerEnter", other);
			other.gameObject.SendMessage("OnTriggerEnter", ellelor.GetComponent<Collider>());
		}
		else if (word == "Exit")
			Object.FindObjectOfType<SceneLoadManagement>().Exit();
		else
			Object.FindObjectOfType<SceneLoadManagement>().LoadByIndex(word);
		return Run(10);
	}

	public static string Run(int frames)
	{
		for (var i = 0; i < frames; i++)
			MonoBehaviour.Frame(0.1f);
		var ellelor = Object.FindObjectOfType<Ellelor>();
		// A null Victory text prints as nothing, which gives lines such as "Score: 10 | Health: 60
		// | Claimed Notes: 2 | bar 0.6 | ".
		return ellelor == null ? SceneManager.GetActiveScene().name : $"{ellelor.PlayerScore.text} | {ellelor.PlayerHP.text} | {ellelor.ClaimedNotes.text} | bar {ellelor.PlayerImageHP.rectTransform.localScale.x} | {Object.FindObjectOfType<FinishLine>().Victory.text}";
	}
}
