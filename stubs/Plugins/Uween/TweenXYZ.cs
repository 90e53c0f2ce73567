// Uween stand-in: TweenXYZ, a tween of the local position.
using UnityEngine;

public class TweenXYZ : TweenVec3
{
    public static TweenXYZ Add(GameObject g, float duration, Vector3 to)
    {
        return Add<TweenXYZ>(g, duration, to);
    }

    public static TweenXYZ Add(GameObject g, float duration, float x, float y, float z)
    {
        return Add(g, duration, new Vector3(x, y, z));
    }

    public override Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }
}
