/*
 * Starts the time run when the player enters this trigger. Awake clears the flag, and the trigger
 * deactivates itself once hit, so it fires once per scene load.
 */
using UnityEngine;

public class TimeModeStartHandler : MonoBehaviour
{
    public static bool timeModeStarted;

    private void Awake()
    {
        timeModeStarted = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            timeModeStarted = true;
            gameObject.SetActive(false);
        }
        
    }
}
