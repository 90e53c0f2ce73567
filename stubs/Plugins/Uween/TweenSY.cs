// Uween stand-in: TweenSY, a tween of the local scale's y.
using UnityEngine;

public class TweenSY : TweenVec1
{
    public static TweenSY Add(GameObject g, float duration, float to)
    {
        return Add<TweenSY>(g, duration, to);
    }

    public override float value
    {
        get { return transform.localScale.y; }
        set { transform.localScale = With(transform.localScale, 1, value); }
    }
}
