// Uween stand-in: TweenSX, a tween of the local scale's x.
using UnityEngine;

public class TweenSX : TweenVec1
{
    public static TweenSX Add(GameObject g, float duration, float to)
    {
        return Add<TweenSX>(g, duration, to);
    }

    public override float value
    {
        get { return transform.localScale.x; }
        set { transform.localScale = With(transform.localScale, 0, value); }
    }
}
