// Uween stand-in: TweenNull, a tween of nothing that waits its duration and completes.
using UnityEngine;

public class TweenNull : Tween
{
    public static TweenNull Add(GameObject g, float duration)
    {
        return Get<TweenNull>(g, duration);
    }

    protected override void UpdateValue(float f)
    {
    }
}
