/*
 * Shows a loading screen that asynchronously loads either the Race or the MainMenu scene, chosen
 * in Start from StaticVariables.loading, and updates a slider and text with the load progress each
 * frame. Meanwhile Update alternates two link buttons on a repeating timer, and OpenUrl opens
 * whatever link a button passes in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Loading : MonoBehaviour
{
    public Slider loadingSlider;
    public Text loadingText;
    public Button stickManLink;
    public Button fruitBlasterLink;

    private string sceneName;
    private float timer;

    void Start()
    {
        timer = 0f;

        if (StaticVariables.loading == true)
        {
            sceneName = "Race";
        }
        else
        {
            sceneName = "MainMenu";
        }

        StartCoroutine(LoadNewScene(sceneName));
    }

    void Update()
    {
        timer = timer + Time.deltaTime;        

        // The cycle lasts 12 seconds: stickManLink shows for the first 4 and fruitBlasterLink for
        // the next 8. On the frame the timer resets, neither button changes.
        if (timer >= 0 && timer <= 4)
        {
            stickManLink.gameObject.SetActive(true);
            fruitBlasterLink.gameObject.SetActive(false);
        }
        else if (timer > 4 && timer <= 12)
        {
            stickManLink.gameObject.SetActive(false);
            fruitBlasterLink.gameObject.SetActive(true);
        }
        else if (timer > 12)
        {
            timer = 0f;
        }
    }

    IEnumerator LoadNewScene(string sceneName)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);

        while (!async.isDone)
        {
            loadingSlider.value = async.progress;

            loadingText.text = async.progress * 100 + "%";

            yield return null;
        }
    }

    public void OpenUrl(string link)
    {
        Application.OpenURL(link);
    }
}
