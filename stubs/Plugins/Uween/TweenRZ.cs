// Uween stand-in: TweenRZ, a tween of the local rotation's z angle.
using UnityEngine;

public class TweenRZ : TweenVec1
{
    public static TweenRZ Add(GameObject g, float duration, float to)
    {
        return Add<TweenRZ>(g, duration, to);
    }

    public override float value
    {
        get { return transform.localEulerAngles.z; }
        set { transform.localEulerAngles = With(transform.localEulerAngles, 2, value); }
    }
}
