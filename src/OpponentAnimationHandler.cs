using UnityEngine;

public class OpponentAnimationHandler : MonoBehaviour                              //This script is to make the opponents move according to Curvy splineController's speed parameter.
{
    public GameObject oppPlayer;
    float oppSpeed;
    // Start is called before the first frame update
    void Start()
    {
        // Reread every frame in Update, so this first read only seeds the value.
        oppSpeed = oppPlayer.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed;
    }

    // Update is called once per frame
    void Update()
    {
        oppSpeed = oppPlayer.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController>().Speed;
        // The Animator needs a float parameter named "speed"; the spline speed is passed through
        // in the controller's units.
        GetComponent<Animator>().SetFloat("speed", oppSpeed);
    }
}
