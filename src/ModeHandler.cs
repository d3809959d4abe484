/*
 * Mode select screen. Each button sets exactly one of the three static mode flags and loads the
 * next scene. Other screens read these flags to choose level lists, objectives and game rules.
 * Race and time attack continue to bike selection, while free run goes straight to the objectives
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeHandler : MonoBehaviour
{
    public static bool isRace;
    public static bool isTimeMode;
    public static bool isFreeMode;

    public AudioClip buttonClip;

    // Start is called before the first frame update
    void Start()
    {
        // Clears all three flags on entry, so no mode is set until a button is pressed.
        isRace = false;
        isTimeMode = false;
        isFreeMode = false;

        GameObject.Find("AdMaster").GetComponent<UnityAdsHandler>().ShowAd();
    }

    public void OnRace()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        isRace = true;
        isTimeMode = false;
        isFreeMode = false;
        SceneManager.LoadScene("Bike Select");
    }

    public void OnTimeAttack()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        isTimeMode = true;
        isRace = false;
        isFreeMode = false;
        SceneManager.LoadScene("Bike Select");
    }

    public void OnFreeRun()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        isFreeMode = true;
        isTimeMode = false;
        isRace = false;
        
        SceneManager.LoadScene("Objectives");
    }
}
