// Uween stand-in: TweenRX, a tween of the local rotation's x angle.
using UnityEngine;

public class TweenRX : TweenVec1
{
    public static TweenRX Add(GameObject g, float duration, float to)
    {
        return Add<TweenRX>(g, duration, to);
    }

    public override float value
    {
        get { return transform.localEulerAngles.x; }
        set { transform.localEulerAngles = With(transform.localEulerAngles, 0, value); }
    }
}
