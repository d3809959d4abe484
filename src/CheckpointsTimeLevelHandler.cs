/*
 * Runs the time-attack checkpoint chain. Once the run starts, it shows the first checkpoint. Each
 * report sent up by the CP handlers on its children adds time, shows the next target and hides the
 * current one. Only one target is active at a time, so checkpoints are passed in order, and the
 * third one reveals finishLine.
 */
using UnityEngine;

public class CheckpointsTimeLevelHandler : MonoBehaviour
{
    public GameObject[] Checkpoints;
    public GameObject finishLine;
    /// <summary>
    /// Keeps the first checkpoint from being shown again every frame after the start flag turns
    /// true.
    /// </summary>
    bool once;

    private void Start()
    {
        once = false;
    }

    private void Update()
    {
        if(once == false && TimeModeStartHandler.timeModeStarted == true)
        {
            once = true;
            Checkpoints[0].SetActive(true);
        }

    }

    public void HandleChackpoints(int number)
    {
        if(number == 1)
        {
            // Time levels 4 and 5 grant 30 seconds per checkpoint and other levels 15. For
            // example, on level 2 the three checkpoints add 45 seconds in total.
            if(LevelMenuHandler.timeLevelIndex == 4 || LevelMenuHandler.timeLevelIndex == 5)
            {
                TimeModeTimerHandler.timeRemaining += 30f;
            }
            else
            {
                TimeModeTimerHandler.timeRemaining += 15f;
            }
            

            Checkpoints[1].SetActive(true);
            Checkpoints[0].SetActive(false);
        }

        if(number == 2)
        {
            if (LevelMenuHandler.timeLevelIndex == 4 || LevelMenuHandler.timeLevelIndex == 5)
            {
                TimeModeTimerHandler.timeRemaining += 30f;
            }
            else
            {
                TimeModeTimerHandler.timeRemaining += 15f;
            }
            Checkpoints[2].SetActive(true);
            Checkpoints[1].SetActive(false);
        }

        if (number == 3)
        {
            if (LevelMenuHandler.timeLevelIndex == 4 || LevelMenuHandler.timeLevelIndex == 5)
            {
                TimeModeTimerHandler.timeRemaining += 30f;
            }
            else
            {
                TimeModeTimerHandler.timeRemaining += 15f;
            }

            finishLine.SetActive(true);
            Checkpoints[2].SetActive(false);
        }
    }
}
