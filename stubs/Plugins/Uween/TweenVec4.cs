// Uween stand-in: TweenVec4, the tweens of a Vector4.
using UnityEngine;

public abstract class TweenVec4 : TweenVec<Vector4>
{
    protected override Vector4 Lerp(Vector4 a, Vector4 b, float f)
    {
        return new Vector4(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f, a.w + (b.w - a.w) * f);
    }

    public TweenVec4 From(Vector4 v)
    {
        SetFrom(v);
        return this;
    }
}
