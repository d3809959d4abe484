/*
 * Pause menu for the game scene: OnPause hides the HUD, freezes time and shows an interstitial ad,
 * OnResume brings back the HUD that fits the current mode, and OnMainMenu leaves the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseHandler : MonoBehaviour
{
    public GameObject pauseButton;
    public GameObject pauseMenu;
    public GameObject bikeControls;
    public GameObject timeModeTimer;
    public GameObject laps;
    public GameObject position;
    public GameObject raceTimer;
    public AudioClip buttonClip;
    bool raceTimerShown;
    
    
    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so a scene entered after a pause
        // starts at normal speed.
        Time.timeScale = 1;
    }

    public void OnPause()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        pauseMenu.SetActive(true);
        pauseButton.SetActive(false);
        bikeControls.SetActive(false);
        timeModeTimer.SetActive(false);
        laps.SetActive(false);
        position.SetActive(false);
        // Saved before hiding so OnResume can restore the race timer's own visibility.
        raceTimerShown = raceTimer.activeSelf;
        raceTimer.SetActive(false);
        // At timeScale 0, physics and scaled-time waits such as WaitForSeconds stop until OnResume
        // sets it back to 1.
        Time.timeScale = 0;
        GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }

    public void OnMainMenu()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Main Menu");
        // Runs before the queued scene load completes, so the next scene starts unfrozen.
        Time.timeScale = 1;
    }

    public void OnResume()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        pauseMenu.SetActive(false);
        pauseButton.SetActive(true);
        bikeControls.SetActive(true);
        // The race timer, hidden by OnPause, comes back only if it was showing; it hides itself
        // after "Go!".
        if (ModeHandler.isTimeMode)
        {
            timeModeTimer.SetActive(true);
        }
        else if (ModeHandler.isRace)
        {
            laps.SetActive(true);
            position.SetActive(true);
            raceTimer.SetActive(raceTimerShown);
        }
        
        // In free mode neither branch above runs, so only the controls and pause button come back.
        Time.timeScale = 1;
    }
}
