/*
 * Loads the Game scene in the background, but holds its activation until the fill bar completes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBarHandler : MonoBehaviour
{
    public GameObject fillBar;
    AsyncOperation async;
    bool once;

    void Start()
    {
        async = SceneManager.LoadSceneAsync("Game");
        async.allowSceneActivation = false;

        
    }

    private void Update()
    {

        // fillAmount is clamped to 1, so after about 112 frames of adding 0.009 the equality
        // holds.
        fillBar.GetComponent<Image>().fillAmount += 0.009f;
        if (fillBar.GetComponent<Image>().fillAmount == 1f)
        {
            async.allowSceneActivation = true;
        }
    }
}
