// UnityEngine stand-in: MeshFilter, the component that holds the mesh an object's renderer draws; nothing is drawn.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
    }
}
