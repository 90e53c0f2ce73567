// UnityEngine stand-in: MeshRenderer, the component that draws an object's mesh; nothing is drawn.
namespace UnityEngine
{
    public class MeshRenderer : Component
    {
    }
}
