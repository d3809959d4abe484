/*
 * Ends a time run when the player reaches the finish with time left. It flags the win, clears the
 * start flag, and freezes the player. It hides the controls, pause and timer, pays coins, and may
 * open the next time level. After an ad and three seconds it shows the complete panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeModeFinishHandler : MonoBehaviour
{
    public GameObject bikeControls;
    public GameObject pause;
    public GameObject timeModeTimer;
    public GameObject timeLevelComplete;

    public GameObject fireworks;
    /// <summary>
    /// The timer's Update stops counting once this is true. It is reset both in Start and in the
    /// timer's Awake.
    /// </summary>
    public static bool timeLevelWon;

    private void Start()
    {
        timeLevelWon = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && TimeModeTimerHandler.timeRemaining > 0)
        {
            StartCoroutine(Waiting());
        }
    }

    IEnumerator Waiting()
    {
        timeLevelWon = true;
        TimeModeStartHandler.timeModeStarted = false;
        InGameModeSelecter.playerTemp.GetComponent<Rigidbody>().isKinematic = true;
        bikeControls.SetActive(false);
        pause.SetActive(false);
        timeModeTimer.SetActive(false);
        fireworks.SetActive(true);
        gameObject.GetComponent<MeshRenderer>().enabled = false;

        // Reaching the finish before time runs out pays 500 coins, whatever time is left.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500);

        // Same opening rule as races: with a saved count of 3, winning level 3 saves 4, and level
        // 5 never raises the count.
        if (PlayerPrefs.GetInt("TimeLevels") <= LevelMenuHandler.timeLevelIndex && LevelMenuHandler.timeLevelIndex < 5)
        {
            PlayerPrefs.SetInt("TimeLevels", LevelMenuHandler.timeLevelIndex + 1);
        }

        GameObject.Find("AdMaster").GetComponent<UnityAdsHandler>().ShowAd();
        yield return new WaitForSeconds(3f);

        timeLevelComplete.SetActive(true);
        fireworks.SetActive(false);
    }


}
