// UnityEngine stand-in: AnimationClip, an animation asset; the scripts only hold them.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
    }
}
