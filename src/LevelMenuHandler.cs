/*
 * Level select screen. It shows the race or time level list for the mode chosen earlier and opens
 * as many entries as the saved count allows. On a click it stores the chosen level in a static
 * index, then loads the objectives scene. Other scenes read these 1-based indices to pick
 * objectives, opponent speeds and time bonuses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelMenuHandler : MonoBehaviour
{

    public GameObject[] raceLevel;
    public GameObject[] timeLevel;

    public GameObject timeLevels;
    public GameObject raceLevels;

    /// <summary>
    /// Set from the button's argument. The index is 1-based, since ObjectivesMenuHandler subtracts
    /// 1 from it to index its arrays.
    /// </summary>
    public static int timeLevelIndex;
    public static int raceLevelIndex;

    public AudioClip buttonClip;

    private void Awake()
    {
        if (ModeHandler.isRace)
        {
            raceLevels.SetActive(true);
            timeLevels.SetActive(false);
            RaceLevelUnlocker();
        }
        else if (ModeHandler.isTimeMode)
        {
            raceLevels.SetActive(false);
            timeLevels.SetActive(true);
            TimeLevelUnlocker();
        }
    }

    void Start()
    {
        
    }

    void RaceLevelUnlocker()
    {
        // The saved count is how many levels are open, and it must not exceed the array length. A
        // missing key reads as 0, so the loop runs zero times. After level 2 is beaten the count
        // is 3, so elements 0 to 2 turn child 0 on and child 1 off.
        for(int i =0; i < PlayerPrefs.GetInt("RaceLevels"); i++)
        {
            raceLevel[i].transform.GetChild(0).gameObject.SetActive(true);
            raceLevel[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    void TimeLevelUnlocker()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("TimeLevels"); i++)
        {
            timeLevel[i].transform.GetChild(0).gameObject.SetActive(true);
            timeLevel[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void OnBack()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Bike Select");
    }

    public void OnRaceLevelClick(int levelNumber)
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        raceLevelIndex = levelNumber;
        SceneManager.LoadScene("Objectives");
    }

    public void OnTimeLevelClick(int levelNumber)
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        timeLevelIndex = levelNumber;
        SceneManager.LoadScene("Objectives");
    }
}
