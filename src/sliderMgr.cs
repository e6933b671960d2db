using System.Collections;

using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;



/// <summary>
/// Sits on the object named "SliderMgr". Shows the loading slider and loads a scene by build
/// index, the slider following the load's progress.
/// </summary>
public class sliderMgr : MonoBehaviour
{
    public Slider slider;


    public void enableSlider(int sceneIndex)
    {
        slider.gameObject.SetActive(true);
        StartCoroutine(load_scene(sceneIndex));
    }


    IEnumerator load_scene(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            slider.value = operation.progress;
            yield return null;
        }

        slider.value = 1;
    }
}
