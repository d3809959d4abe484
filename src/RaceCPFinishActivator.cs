/*
 * When the player passes this point, it shows the lap checkpoint on lap 1 or the finish trigger on
 * lap 2. On race level 3 it also hides midpointBlocks.
 */
using UnityEngine;

public class RaceCPFinishActivator : MonoBehaviour
{
    public GameObject lapCheckpoint;
    public GameObject raceFinishPoint;
    public GameObject midpointBlocks;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (RaceController.currentLap == 1)
                lapCheckpoint.SetActive(true);
            else if (RaceController.currentLap == 2)
                raceFinishPoint.SetActive(true);

            if(LevelMenuHandler.raceLevelIndex == 3)
            {
                midpointBlocks.SetActive(false);
            }
        }
    }
}
