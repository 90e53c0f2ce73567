// Uween stand-in: the tweens of a value of type V, from "from" to "to".
using UnityEngine;

public abstract class TweenVec<V> : Tween
{
    public V from;
    public V to;

    public abstract V value { get; set; }

    // Starts a tween of type T on g from its present value to "to".
    public static T Add<T>(GameObject g, float duration, V to) where T : TweenVec<V>
    {
        T t = Get<T>(g, duration);
        t.from = t.value;
        t.to = to;
        return t;
    }

    protected abstract V Lerp(V a, V b, float f);

    protected void SetFrom(V v)
    {
        from = v;
        value = v;
    }

    protected override void UpdateValue(float f)
    {
        value = Lerp(from, to, f);
    }
}
