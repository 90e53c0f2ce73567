// Uween stand-in: TweenVec3, the tweens of a Vector3.
using UnityEngine;

public abstract class TweenVec3 : TweenVec<Vector3>
{
    protected override Vector3 Lerp(Vector3 a, Vector3 b, float f)
    {
        return a + (b - a) * f;
    }

    public TweenVec3 From(Vector3 v)
    {
        SetFrom(v);
        return this;
    }
}
