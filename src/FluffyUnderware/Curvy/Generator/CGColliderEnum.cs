/*
 * Lists four collider choices in the generator namespace: none, mesh, box and sphere.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public enum CGColliderEnum
    {
        None = 0,
        Mesh = 1,
        Box = 2,
        Sphere = 3
    }
}
