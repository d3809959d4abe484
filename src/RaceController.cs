using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static race state shared across scripts. currnentLap is set to 1 at "Go!".
/// </summary>
public class RaceController : MonoBehaviour
{
    public GameObject laps;

    public GameObject position;
    public static int currnentLap;
    public static int currentPosition;
}
