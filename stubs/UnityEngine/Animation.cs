// UnityEngine stand-in: Animation, the legacy animation component; scripts only look it up, nothing plays.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
    }
}
