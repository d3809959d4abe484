using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Time-attack countdown. It counts down from timeLimit once the start line is crossed, and
/// checkpoints and rewarded videos add to it.
/// </summary>
public class TimeModeTimerHandler : MonoBehaviour
{
    public GameObject timer;
    public GameObject gameOver;
    public GameObject bikeControls;
    public GameObject pause;
    public GameObject watchVideo;


    public float timeLimit;
    public static float timeRemaining;

    bool started;

    private void Awake()
    {
        // Cleared in Awake so a win from a previous run does not freeze the timer.
        TimeModeFinishHandler.timeLevelWon = false;
    }

    private void Start()
    {
        
        timeRemaining = timeLimit;
        started = false;

        timer.transform.GetChild(1).gameObject.GetComponent<Text>().text = timeRemaining.ToString("F1");
    }

    private void Update()
    {

        

        if (TimeModeStartHandler.timeModeStarted && !TimeModeFinishHandler.timeLevelWon)
        {
            // Counts down with the frame time, to no less than zero. "F1" shows one decimal, for
            // example 12.3.
            timeRemaining = Mathf.Max(timeRemaining - Time.deltaTime, 0);
            timer.transform.GetChild(1).gameObject.GetComponent<Text>().text = timeRemaining.ToString("F1");

            // Runs every frame while time is at zero. If a rewarded video is ready, the panel is
            // offered instead of ending the run, and the controls are hidden until time is added.
            if (timeRemaining <= 0)
            {
                if(Advertisement.IsReady("rewardedVideo"))
                {
                    watchVideo.SetActive(true);
                    bikeControls.SetActive(false);
                }
                else
                {
                    GameObject.Find("AdMaster").GetComponent<UnityAdsHandler>().ShowAd();
                    gameOver.SetActive(true);
                    timer.SetActive(false);
                    bikeControls.SetActive(false);
                    pause.SetActive(false);
                }
            }
            else if (pause.activeSelf)
            {
                // Time added by a video gives the controls back. While paused the pause button is
                // hidden, so they stay hidden.
                bikeControls.SetActive(true);
            }
        }


    }
}
