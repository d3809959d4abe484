using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static race state shared across scripts. currentLap is set to 1 at "Go!".
/// </summary>
public class RaceController : MonoBehaviour
{
    public GameObject laps;

    public GameObject position;
    public static int currentLap;
    public static int currentPosition;
}
