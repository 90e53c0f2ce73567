// Uween stand-in: TweenVec1, the tweens of one float.
using UnityEngine;

public abstract class TweenVec1 : TweenVec<float>
{
    // v with its coordinate axis (0 x, 1 y, 2 z) set to value.
    protected static Vector3 With(Vector3 v, int axis, float value)
    {
        v[axis] = value;
        return v;
    }

    protected override float Lerp(float a, float b, float f)
    {
        return a + (b - a) * f;
    }

    public TweenVec1 From(float v)
    {
        SetFrom(v);
        return this;
    }

    // "to" is taken as an offset from the start.
    public TweenVec1 By()
    {
        to = from + to;
        return this;
    }

    // Starts at the present value plus v.
    public TweenVec1 FromBy(float v)
    {
        SetFrom(from + v);
        return this;
    }

    // Goes from "to" back to the present value.
    public TweenVec1 FromThat()
    {
        float v = from;
        SetFrom(to);
        to = v;
        return this;
    }

    // Goes from the present value plus "to" back to the present value.
    public TweenVec1 FromThatBy()
    {
        float v = from;
        SetFrom(from + to);
        to = v;
        return this;
    }
}
