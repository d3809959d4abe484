// Stand-in for the Curvy spline library (not the library): the marker interface for a control
// point's metadata, which src's ICurvyInterpolatableMetadata extends.
namespace FluffyUnderware.Curvy
{
    public interface ICurvyMetadata
    {
    }
}
