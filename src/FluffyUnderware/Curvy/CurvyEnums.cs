/*
 * Enumerations for the spline library's settings: heading, Bezier mode, clamping, interpolation,
 * orientation, swirl, plane, position mode, repeat order, gizmos and update timing. Only
 * CurvySplineGizmos is marked as flags.
 */
namespace FluffyUnderware.Curvy
{
    public enum ConnectionHeadingEnum
    {
        Minus = -1,
        Sharp = 0,
        Plus = 1,
        Auto = 2
    }

    /// <summary>
    /// The values are powers of two, but this enum carries no Flags attribute.
    /// </summary>
    public enum CurvyBezierModeEnum
    {
        None = 0,
        Direction = 1,
        Length = 2,
        Connections = 4
    }

    public enum CurvyClamping
    {
        Clamp = 0,
        Loop = 1,
        PingPong = 2
    }

    public enum CurvyInterpolation
    {
        Linear = 0,
        CatmullRom = 1,
        TCB = 2,
        Bezier = 3
    }

    public enum CurvyOrientation
    {
        None = 0,
        Dynamic = 1,
        Static = 2
    }

    public enum CurvyOrientationSwirl
    {
        None = 0,
        Segment = 1,
        AnchorGroup = 2,
        AnchorGroupAbs = 3
    }

    public enum CurvyPlane
    {
        XY = 0,
        XZ = 1,
        YZ = 2
    }

    public enum CurvyPositionMode
    {
        Relative = 0,
        WorldUnits = 1
    }

    public enum CurvyRepeatingOrderEnum
    {
        Random = 0,
        Row = 1
    }

    /// <summary>
    /// Values combine bitwise; for example, Curve | Tangents = 10. All = 65535 sets the low 16
    /// bits, which covers every listed flag.
    /// </summary>
    [System.Flags]
    public enum CurvySplineGizmos
    {
        None = 0,
        Curve = 2,
        Approximation = 4,
        Tangents = 8,
        Orientation = 16,
        Labels = 32,
        /// <summary>
        /// UserValues shares the value 64 with Metadata, so both names mean the same bit.
        /// </summary>
        [System.Obsolete("Use Metadata instead")]
        UserValues = 64,
        Metadata = 64,
        Bounds = 128,
        All = 65535
    }

    public enum CurvyUpdateMethod
    {
        Update = 0,
        LateUpdate = 1,
        FixedUpdate = 2
    }
}
