/*
 * Metadata that can blend toward another metadata item by factor f. The untyped form returns an
 * object, and the generic form returns type U.
 */
namespace FluffyUnderware.Curvy
{
    public interface ICurvyInterpolatableMetadata : ICurvyMetadata
    {
        object Value { get; }

        object InterpolateObject(ICurvyMetadata b, float f);
    }

    public interface ICurvyInterpolatableMetadata<U> : ICurvyInterpolatableMetadata, ICurvyMetadata
    {
        U Interpolate(ICurvyMetadata b, float f);
    }
}
