/*
 * Runs the race countdown. In race mode, Start finds the two opponents by tag. The first Update
 * then freezes the player and both opponents, sets the lap label to 1 and the place label to 3,
 * and starts a coroutine that counts 3, 2, 1, Go! one second apart. At Go! the player is released
 * and the opponents get speeds set by the race level. Three seconds later the countdown panel
 * hides.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using FluffyUnderware.Curvy.Controllers;


public class RaceTimerHandler : MonoBehaviour
{
    public GameObject raceTimer;
    public GameObject laps;
    public GameObject position;
    /// <summary>
    /// Static, and filled only in race mode; Update uses them only in race mode as well.
    /// </summary>
    public static GameObject opp1;
    public static GameObject opp2;
    bool once;
    public static bool raceStarted;

    private void Start()
    {
        if (ModeHandler.isRace)
        {
            opp1 = GameObject.FindWithTag("Opponent1").gameObject;
            opp2 = GameObject.FindWithTag("Opponent2").gameObject;
        }

        raceStarted = false;
        // once lets the freeze and countdown start a single time per scene, even though
        // raceStarted stays false during the three seconds of counting.
        once = true;
    }

    private void Update()
    {
        if(!raceStarted && once && ModeHandler.isRace)
        {
            InGameModeSelecter.playerTemp.GetComponent<Rigidbody>().isKinematic = true;
            opp1.GetComponent<SplineController>().Speed = 0;
            opp2.GetComponent<SplineController>().Speed = 0;

            // Labels are found by child path: the Text on the first grandchild for laps and place,
            // and on the first child for the timer.
            laps.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "1";
            position.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "3";

            raceTimer.transform.GetChild(0).gameObject.GetComponent<Text>().text = "3";
            once = false;
            StartCoroutine(RaceStarting());
        }
    }

    IEnumerator RaceStarting()
    {
        yield return new WaitForSeconds(1f);

        raceTimer.transform.GetChild(0).gameObject.GetComponent<Text>().text = "2";
        yield return new WaitForSeconds(1f);

        raceTimer.transform.GetChild(0).gameObject.GetComponent<Text>().text = "1";
        yield return new WaitForSeconds(1f);

        raceTimer.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Go!";
        InGameModeSelecter.playerTemp.GetComponent<Rigidbody>().isKinematic = false;

        // Opponent 2 is never slower than opponent 1. A level index outside 1 to 5 leaves both
        // opponents at speed 0.
        if (LevelMenuHandler.raceLevelIndex == 1)
        {
            opp1.GetComponent<SplineController>().Speed = 24;
            opp2.GetComponent<SplineController>().Speed = 26;
        }
        else if (LevelMenuHandler.raceLevelIndex == 2)
        {
            opp1.GetComponent<SplineController>().Speed = 26;
            opp2.GetComponent<SplineController>().Speed = 28;
        }
        else if (LevelMenuHandler.raceLevelIndex == 3)
        {
            opp1.GetComponent<SplineController>().Speed = 27;
            opp2.GetComponent<SplineController>().Speed = 28;
        }
        else if (LevelMenuHandler.raceLevelIndex == 4)
        {
            opp1.GetComponent<SplineController>().Speed = 28;
            opp2.GetComponent<SplineController>().Speed = 29;
        }
        else if (LevelMenuHandler.raceLevelIndex == 5)
        {
            opp1.GetComponent<SplineController>().Speed = 30;
            opp2.GetComponent<SplineController>().Speed = 32;
        }


        // currentLap is set here, so RaceCPFinishActivator sees lap 1 only after "Go!".
        raceStarted = true;
        RaceController.currentLap = 1;


        yield return new WaitForSeconds(3f);
        raceTimer.SetActive(false);


        RaceController.currentLap = 1;

    }
}
