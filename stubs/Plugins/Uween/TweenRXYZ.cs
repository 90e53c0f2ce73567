// Uween stand-in: TweenRXYZ, a tween of the local rotation's angles.
using UnityEngine;

public class TweenRXYZ : TweenVec3
{
    public static TweenRXYZ Add(GameObject g, float duration, Vector3 to)
    {
        return Add<TweenRXYZ>(g, duration, to);
    }

    public override Vector3 value
    {
        get { return transform.localEulerAngles; }
        set { transform.localEulerAngles = value; }
    }
}
