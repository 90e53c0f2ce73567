// Uween stand-in: TweenRY, a tween of the local rotation's y angle.
using UnityEngine;

public class TweenRY : TweenVec1
{
    public static TweenRY Add(GameObject g, float duration, float to)
    {
        return Add<TweenRY>(g, duration, to);
    }

    public override float value
    {
        get { return transform.localEulerAngles.y; }
        set { transform.localEulerAngles = With(transform.localEulerAngles, 1, value); }
    }
}
