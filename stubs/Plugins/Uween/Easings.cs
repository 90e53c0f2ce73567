// Uween stand-in: Easings, the easing curves, and their families (Linear, Quadratic... Bounce).
using System;
using UnityEngine;

public abstract class Easings
{
    // The eased part of the way at t, with 0 at t = 0 and 1 at t = 1.
    public abstract float Ease(float t);

    // The four forms of the curve whose "in" form is easeIn.
    internal static Easings[] Forms(Func<float, float> easeIn)
    {
        Func<float, float> easeOut = t => 1f - easeIn(1f - t);
        return new Easings[]
        {
            new Curve(easeIn),
            new Curve(t => t < 0.5f ? easeIn(t * 2f) / 2f : 1f - easeIn(2f - t * 2f) / 2f),
            new Curve(easeOut),
            new Curve(t => t < 0.5f ? easeOut(t * 2f) / 2f : 0.5f + easeIn(t * 2f - 1f) / 2f),
        };
    }

    class Curve : Easings
    {
        readonly Func<float, float> f;

        public Curve(Func<float, float> f)
        {
            this.f = f;
        }

        public override float Ease(float t)
        {
            return f(t);
        }
    }
}

public static class Linear
{
    public static readonly Easings EaseNone = Easings.Forms(t => t)[0];
}

public static class Back
{
    static readonly Easings[] forms = Easings.Forms(t => t * t * (2.70158f * t - 1.70158f));
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];
}

public static class Bounce
{
    static readonly Easings[] forms = Easings.Forms(t => 1f - BounceOut(1f - t));
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];

    // A ball dropped from 1 that lands at t = 1/2.75 and bounces three times lower each time.
    static float BounceOut(float t)
    {
        if (t < 1f / 2.75f)
        {
            return 7.5625f * t * t;
        }
        if (t < 2f / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return 7.5625f * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return 7.5625f * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}

public static class Circular
{
    static readonly Easings[] forms = Easings.Forms(t => 1f - Mathf.Sqrt(1f - t * t));
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];
}

public static class Cubic
{
    static readonly Easings[] forms = Easings.Forms(t => t * t * t);
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];
}

public static class Elastic
{
    static readonly Easings[] forms = Easings.Forms(t => t <= 0f || t >= 1f ? t : -(float)Math.Pow(2f, 10f * (t - 1f)) * Mathf.Sin((t - 1.075f) * 2f * Mathf.PI / 0.3f));
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];
}

public static class Exponential
{
    static readonly Easings[] forms = Easings.Forms(t => t <= 0f ? 0f : (float)Math.Pow(2f, 10f * (t - 1f)));
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];
}

public static class Quadratic
{
    static readonly Easings[] forms = Easings.Forms(t => t * t);
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];

    public static T EaseInQuad<T>(this T tween) where T : Tween
    {
        tween.Easing = EaseIn;
        return tween;
    }

    public static T EaseOutQuad<T>(this T tween) where T : Tween
    {
        tween.Easing = EaseOut;
        return tween;
    }
}

public static class Quartic
{
    static readonly Easings[] forms = Easings.Forms(t => t * t * t * t);
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];
}

public static class Quintic
{
    static readonly Easings[] forms = Easings.Forms(t => t * t * t * t * t);
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];
}

public static class Sine
{
    static readonly Easings[] forms = Easings.Forms(t => 1f - Mathf.Cos(t * Mathf.PI / 2f));
    public static readonly Easings EaseIn = forms[0], EaseInOut = forms[1], EaseOut = forms[2], EaseOutIn = forms[3];
}
