// UnityEngine stand-in: Animator, the component that plays animation state machines; the scripts only hold one.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
    }
}
