// Uween stand-in: TweenX, a tween of the local position's x.
using UnityEngine;

public class TweenX : TweenVec1
{
    public static TweenX Add(GameObject g, float duration, float to)
    {
        return Add<TweenX>(g, duration, to);
    }

    public override float value
    {
        get { return transform.localPosition.x; }
        set { transform.localPosition = With(transform.localPosition, 0, value); }
    }
}
