/*
 * Wraps Unity Ads. It initializes with the configured id and shows a plain ad when one is ready.
 * It also shows a rewarded video: a finished video pays 200 coins on the Bike Select screen or
 * adds 50 seconds to the time-attack clock anywhere else. Skipped or failed videos are only
 * logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UnityAdsHandler : MonoBehaviour
{

    public string UnityAdsId;

    void Start()
    {
        if (!Advertisement.isInitialized)
        {
            // The second argument, false, turns test mode off.
            Advertisement.Initialize(UnityAdsId, false);
        }
    }

    public void ShowRewardedAd()
    {
        Advertisement.Initialize(UnityAdsId, false);
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if(SceneManager.GetActiveScene().name == "Bike Select")
                {
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 200);
                }
                else
                {
                    // Adding time while the clock sits at zero lets the timer's Update hand the
                    // controls back on its next frame, provided the pause button is showing.
                    TimeModeTimerHandler.timeRemaining += 50f;
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void ShowAd()
    {
        // With no ad ready, nothing is shown and the call returns.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
}
