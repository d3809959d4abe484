/*
 * Buttons on the time level complete panel, each playing the click sound first. Next loads mode
 * select, main menu loads the main menu, and restart reloads the current scene by its build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeLevelCompleteHandler : MonoBehaviour
{
    public AudioClip buttonClip;


    public void OnNext()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Mode Select");
    }

    public void OnMainMenu()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Main Menu");
    }

    public void OnRestart()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.LoadLevel(Application.loadedLevel);
    }
}
