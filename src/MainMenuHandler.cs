/*
 * Main menu. Every button plays the click clip through the Canvas object's AudioSource, then opens
 * a panel, opens a web link, loads mode select, or quits. The static isTilt and isArrow flags
 * record the steering choice for other scenes. Each setter here assigns both flags together, so
 * exactly one of them is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuHandler : MonoBehaviour
{

    public GameObject settings;
    public GameObject exit;
    public static bool isTilt;
    public static bool isArrow;
    public AudioClip buttonClip;


    private void Start()
    {
        // Each visit to the menu resets steering to arrows, so a tilt choice lasts only until the
        // menu loads again.
        isArrow = true;
        isTilt = false;
        // Each time the menu starts, it shows an interstitial through the component on the object
        // named Adcalling.
        GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }

    public void OnWaterDirtBike()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // The promo, more games and rate us buttons differ only in the fixed link they open.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.water.dirt.bike.racing");
    }

    public void OnPoliceCrimeCity()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.police.robot.crime.city");
    }

    public void OnGrandRobotBattle()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.grand.robot.car.battle");
    }

    public void OnPlay()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Mode Select");
    }

    public void OnMoreGames()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }

    public void OnRateUs()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.supertransformingbike");
    }

    /// <summary>
    /// Shows the exit confirmation panel along with an interstitial. OnYes then quits, and OnNo
    /// hides the panel again.
    /// </summary>
    public void OnExit()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        exit.SetActive(true);
        GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }

    public void OnSettings()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        settings.SetActive(true);
    }

    public void OnNo()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        exit.SetActive(false);
    }

    public void OnYes()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        Application.Quit();
    }

    public void OnCross()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        settings.SetActive(false);
    }

    /// <summary>
    /// Choosing a control also closes the settings panel at once.
    /// </summary>
    public void OnTilt()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        isTilt = true;
        isArrow = false;
        settings.SetActive(false);
    }

    public void OnArrows()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        isArrow = true;
        isTilt = false;
        settings.SetActive(false);
    }
}
