// Stand-in for the bike's physics controller (not rebuilt): it holds the top speed and the boost,
// and takes its control mode from the choice made in the main menu.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public float topSpeed;
    public float boost;
    public ControlMode controlMode;

    void Start()
    {
        if (MainMenuHandler.isArrow)
        {
            controlMode = ControlMode.touch;
        }
        else if (MainMenuHandler.isTilt)
        {
            controlMode = ControlMode.simple;
        }
    }

    /// <summary>
    /// Takes the boost off the top speed, as the bike changes into its transformed form.
    /// </summary>
    public void ReduceBoost()
    {
        topSpeed -= boost;
    }

    /// <summary>
    /// Puts the boost back, as the bike changes back.
    /// </summary>
    public void SpeedBoost()
    {
        topSpeed += boost;
    }
}
