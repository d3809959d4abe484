using UnityEngine;

/// <summary>
/// A button's onClick wiring, as Unity's Button keeps it from the inspector: the script called, the
/// method and its argument. The example's own, not of the engine stand-in.
/// </summary>
public class Button : Component
{
    public MonoBehaviour target;
    public string method;
    public object argument;
}
