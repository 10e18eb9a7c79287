/*
 * Loads the scene named SceneToLoad once loadTheNextSceneIn seconds have passed after Start, using
 * Invoke with the method name given as a string.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ServicesManager : MonoBehaviour {

    public float loadTheNextSceneIn = 3f;

    public string SceneToLoad = "Scene to load name here";

    // Use this for initialization
    void Start () {
        Invoke("LoadNextScene", loadTheNextSceneIn);
	}

    void LoadNextScene()
    {
        SceneManager.LoadScene(SceneToLoad);
    }
}
