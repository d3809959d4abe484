/// <summary>
/// Marked obsolete, so the compiler warns wherever either of its two values is used.
/// </summary>
[System.Obsolete]
public enum CurvyInitialUpDefinition
{
    ControlPoint = 0,
    MinAxis = 1
}
