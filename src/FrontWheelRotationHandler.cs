using UnityEngine;

public class FrontWheelRotationHandler : MonoBehaviour                                 //This script is attached to 2D UI arrow which tells the direction of front wheel.
{
    private Transform wheelRotation;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "Front Wheel" when Start runs; the bike is spawned in Awake.
        wheelRotation = GameObject.FindWithTag("Front Wheel").transform;
    }

    void LateUpdate()
    {
        gameObject.transform.rotation = wheelRotation.rotation;
    }
}
