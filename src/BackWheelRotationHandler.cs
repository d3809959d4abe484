using UnityEngine;

public class BackWheelRotationHandler : MonoBehaviour                      //This script is attached to 2D UI arrow which tells the direction of back wheel.
{
    private Transform wheelRotation;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "Back Wheel" to exist before this Start runs; FindWithTag returns
        // null otherwise. The bike is spawned in Awake.
        wheelRotation = GameObject.FindWithTag("Back Wheel").transform;
    }

    /// <summary>
    /// LateUpdate copies the wheel rotation after physics and animation have moved it this frame.
    /// </summary>
    void LateUpdate()
    {
        gameObject.transform.rotation = wheelRotation.rotation;
    }
}
