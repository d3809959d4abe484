/*
 * Objectives screen. In race or time mode it shows the objective panel for the chosen level; in
 * free mode it activates the loading object at once. It also shows an interstitial on start, and
 * Next activates loading.
 */
using UnityEngine;

public class ObjectivesMenuHandler : MonoBehaviour
{
    public GameObject[] raceObjectives;
    public GameObject[] timeObjectives;

    public GameObject loading;

    public AudioClip buttonClip;

    private void Awake()
    {
        if(ModeHandler.isRace || ModeHandler.isTimeMode)
        {
            ObjectiveLoader();
        }

        if (ModeHandler.isFreeMode)
        {
            loading.SetActive(true);
        }

    }

    void Start()
    {
        GameObject.Find("Adcalling").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }

    void ObjectiveLoader()
    {
        if (ModeHandler.isRace)
        {
            // Level indices are 1-based, so level 1 shows element 0. The level menu must set the
            // index before this scene loads.
            raceObjectives[LevelMenuHandler.raceLevelIndex - 1].SetActive(true);

        }
        else if (ModeHandler.isTimeMode)
        {
            timeObjectives[LevelMenuHandler.timeLevelIndex - 1].SetActive(true);
        }
    }

    public void OnNext()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        loading.SetActive(true);
    }
}
