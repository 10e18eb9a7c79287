/*
 * Loads the named scene in the background and, each frame until it finishes, shows its progress on
 * a slider and a percentage label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;


public class Loader : MonoBehaviour
{
    public Slider slider;
    public Text percentageTextLabel;
    public string sceneToLoad="Scene to load name";

    void Awake()
    {
        Application.targetFrameRate = 60;
    }
	
    void Start()
    {
        StartCoroutine(loadingScene());
    }

    IEnumerator loadingScene()
    {
        
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneToLoad); 
        while (!operation.isDone)
        {
            // Unity reports at most 0.9 until the scene activates, so dividing rescales it: 0.45
            // becomes 0.5, shown as 50%.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);

            slider.value = progress;

            int percent = (int)(progress * 100);
            percentageTextLabel.text = percent + "%";
            Debug.Log (percent+"%");
            yield return null;
        }

    }


}
