/*
 * Halts the parent car on its spline while the player or a traffic car is inside this trigger, and
 * sets its speed back to 5 when one of them leaves.
 */
using UnityEngine;

using FluffyUnderware.Curvy.Controllers;

public class CarStopHandler : MonoBehaviour
{
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" || other.tag == "Traffic Car")
        {
            gameObject.transform.parent.GetComponent<SplineController>().Speed = 0;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" || other.tag == "Traffic Car")
        {
            gameObject.transform.parent.GetComponent<SplineController>().Speed = 5;
        }
    }
}
