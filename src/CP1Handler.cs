/*
 * When the player enters this trigger, it reports checkpoint 1 to an ancestor's HandleChackpoints
 * method.
 */
using UnityEngine;

public class CP1Handler : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            gameObject.SendMessageUpwards("HandleChackpoints", 1);
        }
    }
}
