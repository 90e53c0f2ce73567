// Uween stand-in: TweenY, a tween of the local position's y.
using UnityEngine;

public class TweenY : TweenVec1
{
    public static TweenY Add(GameObject g, float duration, float to)
    {
        return Add<TweenY>(g, duration, to);
    }

    public override float value
    {
        get { return transform.localPosition.y; }
        set { transform.localPosition = With(transform.localPosition, 1, value); }
    }
}
