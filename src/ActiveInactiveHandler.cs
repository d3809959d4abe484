/*
 * Enables the object's spline controller only while the object is in front of the main camera and
 * inside a widened viewport window, and disables it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

using FluffyUnderware.Curvy.Controllers;

public class ActiveInactiveHandler : MonoBehaviour
{
    Camera camera;

    void Start()
    {
        camera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
    }

    void Update()
    {
        Vector3 screenPos = camera.WorldToViewportPoint(transform.position);

        // Viewport x and y span 0 to 1 on screen, but this window runs from -5 to 2 and so also
        // admits off-screen points. For example, x = -3 stays enabled and x = 2.5 does not.
        if (screenPos.z > 0 && screenPos.x > -5 && screenPos.x < 2 && screenPos.y > -5 && screenPos.y < 2)
        {
            gameObject.GetComponent<SplineController>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<SplineController>().enabled = false;
        }
    }
}
