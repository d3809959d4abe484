/*
 * Ends a race when the player enters the finish. It takes the place recorded by the position
 * trigger, freezes the player, and shows an ad. After three seconds it shows either the win panel
 * or game over. A win also pays 500 coins and may open the next race level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RaceFinishHandler : MonoBehaviour
{
    public GameObject fireworks;
    public GameObject laps;
    public GameObject position;
    public GameObject raceWin;
    public GameObject finalPositionCheckpoint;
    public GameObject gameOver;
    public GameObject bikeControls;
    public GameObject pause;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // The position trigger must be crossed first; otherwise GetPosition returns 0 and the
            // race counts as lost.
            RaceController.currentPosition = finalPositionCheckpoint.GetComponent<PositionCalculationHandler>().GetPosition();
            StartCoroutine(RaceFinished());
        }
    }

    IEnumerator RaceFinished()
    {
        InGameModeSelecter.playerTemp.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        if (RaceController.currentPosition == 1)
        {
            fireworks.SetActive(true);
        }

        GameObject.Find("AdMaster").GetComponent<UnityAdsHandler>().ShowAd();
        yield return new WaitForSeconds(3f);
        fireworks.SetActive(false);
        laps.SetActive(false);
        position.SetActive(false);

        if (RaceController.currentPosition == 1)
        {
            raceWin.SetActive(true);
            bikeControls.SetActive(false);
            pause.SetActive(false);

            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 500);

            // Raises the saved count only when this level is at or above it and below 5. For
            // example, winning level 2 with a count of 2 saves 3, while a count of 4 stays 4.
            if (PlayerPrefs.GetInt("RaceLevels") <= LevelMenuHandler.raceLevelIndex && LevelMenuHandler.raceLevelIndex < 5)
            {
                PlayerPrefs.SetInt("RaceLevels", LevelMenuHandler.raceLevelIndex + 1);
            }
        }
        else
        {
            gameOver.SetActive(true);
            bikeControls.SetActive(false);
            pause.SetActive(false);
        }
  

    }
}
