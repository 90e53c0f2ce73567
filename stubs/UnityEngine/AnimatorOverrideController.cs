// UnityEngine stand-in: AnimatorOverrideController, an animator controller with clips swapped; the scripts only hold one.
namespace UnityEngine
{
    public class AnimatorOverrideController : Object
    {
    }
}
