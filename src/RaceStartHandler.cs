using UnityEngine;

/// <summary>
/// Start line. It turns itself off on the first player contact, so it fires only once.
/// </summary>
public class RaceStartHandler : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            gameObject.SetActive(false);
        }
    }
}
