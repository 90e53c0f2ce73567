// Uween stand-in: TweenXY, a tween of the local position's x and y.
using UnityEngine;

public class TweenXY : TweenVec2
{
    public static TweenXY Add(GameObject g, float duration, Vector2 to)
    {
        return Add<TweenXY>(g, duration, to);
    }

    public override Vector2 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z); }
    }
}
