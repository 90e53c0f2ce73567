// Uween stand-in: TweenVec2, the tweens of a Vector2.
using UnityEngine;

public abstract class TweenVec2 : TweenVec<Vector2>
{
    protected override Vector2 Lerp(Vector2 a, Vector2 b, float f)
    {
        return a + (b - a) * f;
    }

    public TweenVec2 From(Vector2 v)
    {
        SetFrom(v);
        return this;
    }
}
