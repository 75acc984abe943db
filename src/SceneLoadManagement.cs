using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class SceneLoadManagement : MonoBehaviour
{ 
    /// <summary>
    /// The argument is a scene name, not an index, and is passed straight to LoadScene.
    /// </summary>
    public void LoadByIndex(string SceneName)
    {
        SceneManager.LoadScene(SceneName);
    }

    public void Exit()
    {
        Application.Quit();
    }
} 
