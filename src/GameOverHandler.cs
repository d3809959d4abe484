/*
 * Game-over screen buttons: restart reloads the "Game" scene, main menu loads "Main Menu", and
 * GameLinks opens whatever URL string the button passes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverHandler : MonoBehaviour
{
    public GameObject bikeControls;
    public GameObject pause;
    public GameObject laps;
    public GameObject position;
    public AudioClip buttonClip;
    void Awake()
    {
        laps.SetActive(false);
        position.SetActive(false);
    }
    public void OnRestart()                                   //This button restarts the current level the rider is currently in.
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // This flag is static, so without the reset it would keep its value into the reloaded
        // scene.
        TimeModeStartHandler.timeModeStarted = false;
        // LoadScene completes only after this frame, so the SetActive calls below still reach the
        // current scene's objects.
        SceneManager.LoadScene("Game");
        bikeControls.SetActive(true);
        pause.SetActive(true);
        if (ModeHandler.isRace)
        {
            laps.SetActive(true);
            position.SetActive(true);
        }
    }

    public void GameLinks(string str)
    {
        Application.OpenURL(str);
    }

    public void OnMainMenu()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Main Menu");
    }
}
