using UnityEngine;
using UnityEngine.UI;

public class LapCheckpointHandler : MonoBehaviour
{
    //This script is to make the player moves to next lap.
    public GameObject laps;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // Each checkpoint counts once, since it disables itself. The label is hard-set to "2",
            // so this fits a two-lap race with one such trigger.
            RaceController.currentLap++;
            this.laps.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "2";
            gameObject.SetActive(false);
        }
    }
}
