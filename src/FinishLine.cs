/*
 * When a collider tagged "Player" enters, it shows a victory message and returns to the "Main
 * Menu" scene after Time seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FinishLine : MonoBehaviour
{
    public Text Victory;
    public float Time = 4f;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Victory.text = "Victory !";
            StartCoroutine(ExecuteAfterTime(Time));
        }
    }

    IEnumerator ExecuteAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene("Main Menu");
    }
}
