// Uween stand-in: TweenSXYZ, a tween of the local scale.
using UnityEngine;

public class TweenSXYZ : TweenVec3
{
    public static TweenSXYZ Add(GameObject g, float duration, Vector3 to)
    {
        return Add<TweenSXYZ>(g, duration, to);
    }

    public override Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }
}
