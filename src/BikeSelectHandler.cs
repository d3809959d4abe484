/*
 * Drives the bike selection screen: it seeds first-run save data in PlayerPrefs, hides the lock
 * children of every bike the saved "BikesUnlocked" count covers, and lets the player cycle four
 * bike objects, buy the bike on show for coins, or ask for a rewarded video. The static flags b1
 * to b4 mark which bike is on show, and InGameModeSelecter reads them after the scene changes to
 * pick the prefab to spawn. nextButton is shown only while the displayed bike is unlocked, and
 * OnNext then loads "Level Select".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class BikeSelectHandler : MonoBehaviour
{
    public GameObject[] bikes;
    /// <summary>
    /// Static so the choice outlives the scene load; each navigation step clears one flag and sets
    /// the next, so after Start exactly one is true.
    /// </summary>
    public static bool b1, b2, b3, b4;
    public Text coins;
    public GameObject nextButton;
    public GameObject lowCash;
    public GameObject watchVideoBox;
    public GameObject videoNotAvailable;
    public AudioClip buttonClip;


    private void Awake()
    {
        // PlayerPrefs.GetInt gives 0 for a missing key, so on a first launch this branch sets
        // coins to 0 and unlocks one bike, then stores 2 so it never runs again.
        if(PlayerPrefs.GetInt("First Time") != 2)
        {
            PlayerPrefs.SetInt("Coins", 0);
            PlayerPrefs.SetInt("BikesUnlocked", 1);
            PlayerPrefs.SetInt("First Time", 2);
        }
        coins.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Every visit starts on the first bike, which counts as unlocked because "BikesUnlocked"
        // is at least 1 after Awake.
        b1 = true;
        b2 = false;
        b3 = false;
        b4 = false;
        UnlockBikes();
    }

    // Update is called once per frame
    void Update()
    {
        // Re-reading the saved value each frame shows coin changes made by other scripts without
        // needing a callback.
        CoinFunction();
    }

    public void OnCross()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        watchVideoBox.SetActive(false);
    }

    public void OnVideo()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // UnityAdsHandler is asked to show the ad only when the "rewardedVideo" placement reports
        // ready; otherwise a notice appears and NoVideoWait hides it four seconds later.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            GameObject.Find("AdMaster").GetComponent<UnityAdsHandler>().ShowRewardedAd();
            watchVideoBox.SetActive(false);
        }
        else
        {
            videoNotAvailable.SetActive(true);
            StartCoroutine(NoVideoWait());
        }
    }

    IEnumerator NoVideoWait()
    {
        yield return new WaitForSeconds(4);
        videoNotAvailable.SetActive(false);
    }
     
    public void OnWatchVideo()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        watchVideoBox.SetActive(true);
    }

    void UnlockBikes()
    {
        // Unlocks are a count, not a set: with "BikesUnlocked" at 3 the loop hides children 2, 3
        // and 4 of bikes[0], bikes[1] and bikes[2], while bikes[3] keeps them.
        for(int i = 0; i < PlayerPrefs.GetInt("BikesUnlocked"); ++i)
        {
            bikes[i].transform.GetChild(2).gameObject.SetActive(false);
            bikes[i].transform.GetChild(3).gameObject.SetActive(false);
            bikes[i].transform.GetChild(4).gameObject.SetActive(false);
        }
    }

    void CoinFunction()
    {
        coins.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    IEnumerator LowCashWait()
    {
        yield return new WaitForSeconds(4);
        lowCash.SetActive(false);
    }

    public void OnBuy()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // Only the flag of the bike on show is true, so at most one of the three blocks below
        // runs; b1 has no block. Prices are 6000, 8000 and 10000 coins.
        if (b2)
        {
            if (PlayerPrefs.GetInt("Coins") >= 6000)
            {
                bikes[1].transform.GetChild(2).gameObject.SetActive(false);
                bikes[1].transform.GetChild(3).gameObject.SetActive(false);
                bikes[1].transform.GetChild(4).gameObject.SetActive(false);
                // Example: with 7000 coins, buying the second bike leaves 1000. The count is set
                // to the bike's position, so buying bike 3 also makes UnlockBikes clear bike 2 on
                // the next visit.
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 6000);
                coins.text = PlayerPrefs.GetInt("Coins").ToString();
                PlayerPrefs.SetInt("BikesUnlocked", 2);
                nextButton.SetActive(true);
            }
            else
            {
                // Not enough coins: the warning shows and LowCashWait hides it after four seconds.
                lowCash.SetActive(true);
                StartCoroutine(LowCashWait());
            }
        }
        if (b3)
        {
            if (PlayerPrefs.GetInt("Coins") >= 8000)
            {
                bikes[2].transform.GetChild(2).gameObject.SetActive(false);
                bikes[2].transform.GetChild(3).gameObject.SetActive(false);
                bikes[2].transform.GetChild(4).gameObject.SetActive(false);
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 8000);
                coins.text = PlayerPrefs.GetInt("Coins").ToString();
                PlayerPrefs.SetInt("BikesUnlocked", 3);
                nextButton.SetActive(true);
            }
            else
            {
                lowCash.SetActive(true);
                StartCoroutine(LowCashWait());
            }
        }
        if (b4)
        {
            if (PlayerPrefs.GetInt("Coins") >= 10000)
            {
                bikes[3].transform.GetChild(2).gameObject.SetActive(false);
                bikes[3].transform.GetChild(3).gameObject.SetActive(false);
                bikes[3].transform.GetChild(4).gameObject.SetActive(false);
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 10000);
                coins.text = PlayerPrefs.GetInt("Coins").ToString();
                PlayerPrefs.SetInt("BikesUnlocked", 4);
                nextButton.SetActive(true);
            }
            else
            {
                lowCash.SetActive(true);
                StartCoroutine(LowCashWait());
            }
        }
    }

    public void OnNextBike()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // Steps forward through bikes 0, 1, 2, 3 and wraps to 0; the else-if chain makes sure only
        // one step happens per click.
        if (b1)
        {
            bikes[0].SetActive(false);
            bikes[1].SetActive(true);
            // The second bike counts as locked while fewer than two bikes are unlocked, so
            // nextButton hides to stop the player continuing with it.
            if (PlayerPrefs.GetInt("BikesUnlocked") < 2)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b1 = false;
            b2 = true;
        }

        else if (b2)
        {
            bikes[1].SetActive(false);
            bikes[2].SetActive(true);
            if(PlayerPrefs.GetInt("BikesUnlocked") < 3)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b2 = false;
            b3 = true;
        }

        else if (b3)
        {
            bikes[2].SetActive(false);
            bikes[3].SetActive(true);
            nextButton.SetActive(true);
            if(PlayerPrefs.GetInt("BikesUnlocked") < 4)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b3 = false;
            b4 = true;
        }

        else if (b4)
        {
            bikes[3].SetActive(false);
            bikes[0].SetActive(true);
            // Wrapping back to the first bike re-enables nextButton without a check.
            nextButton.SetActive(true);
            b4 = false;
            b1 = true;
        }
    }

    public void OnPreviousBike()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        // Mirror of OnNextBike, stepping 0, 3, 2, 1, 0; bike index k needs a count of at least
        // k+1, so index 3 needs 4.
        if (b1)
        {
            bikes[0].SetActive(false);
            bikes[3].SetActive(true);
            if (PlayerPrefs.GetInt("BikesUnlocked") < 4)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b1 = false;
            b4 = true;
        }

        else if (b2)
        {
            bikes[1].SetActive(false);
            bikes[0].SetActive(true);
            nextButton.SetActive(true);
            b2 = false;
            b1 = true;
        }

        else if (b3)
        {
            bikes[2].SetActive(false);
            bikes[1].SetActive(true);
            if (PlayerPrefs.GetInt("BikesUnlocked") < 2)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b3 = false;
            b2 = true;
        }

        else if (b4)
        {
            bikes[3].SetActive(false);
            bikes[2].SetActive(true);
            if (PlayerPrefs.GetInt("BikesUnlocked") < 3)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            b4 = false;
            b3 = true;
        }
    }

    public void OnNext()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Level Select");
    }

    public void OnBack()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        SceneManager.LoadScene("Mode Select");
    }
}
