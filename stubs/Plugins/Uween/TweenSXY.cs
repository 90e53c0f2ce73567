// Uween stand-in: TweenSXY, a tween of the local scale's x and y together.
using UnityEngine;

public class TweenSXY : TweenVec2
{
    public static TweenSXY Add(GameObject g, float duration, float to)
    {
        return Add<TweenSXY>(g, duration, new Vector2(to, to));
    }

    public TweenSXY From(float v)
    {
        From(new Vector2(v, v));
        return this;
    }

    public override Vector2 value
    {
        get { return transform.localScale; }
        set { transform.localScale = new Vector3(value.x, value.y, transform.localScale.z); }
    }
}
