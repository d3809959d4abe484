// Stand-in for the Curvy spline library's controller (not the library): it moves nothing here and
// only holds the speed that the scripts set and read; Behaviour.enabled says whether it runs.
using UnityEngine;

namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : MonoBehaviour
    {
        public float Speed;
    }
}
