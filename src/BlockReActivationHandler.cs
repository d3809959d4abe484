using UnityEngine;

public class BlockReActivationHandler : MonoBehaviour
{
    //This script is to re-new the obstacles in the race, so one lap obstacles don't come more than one time.
    public GameObject blocks;
    /// <summary>
    /// Turns the obstacle group back on each time the player passes, so obstacles cleared during a
    /// lap come back for the next one.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            blocks.SetActive(true);
        }
    }
}
