using UnityEngine;

public class MidwayBlocksHandler : MonoBehaviour
{
    //Activates few obstcles at the midpoint after the first lap.
    public GameObject midpointBlocks;

    /// <summary>
    /// Only activates; nothing here turns the group off again.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            midpointBlocks.SetActive(true);
        }
    }
}
