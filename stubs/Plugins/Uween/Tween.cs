// Uween stand-in: Tween, the base of the tween components; it advances each frame on Time.deltaTime.
using UnityEngine;

public abstract class Tween : MonoBehaviour
{
    float duration;
    float elapsed;
    float position;
    bool complete;

    public float DelayTime { get; set; }

    public Easings Easing { get; set; }

    public event Uween.Callback OnComplete;

    public float Duration
    {
        get { return duration; }
    }

    public float Position
    {
        get { return position; }
    }

    public bool IsComplete
    {
        get { return complete; }
    }

    // The tween of type T on g (added if it has none), started again over duration.
    public static T Get<T>(GameObject g, float duration) where T : Tween
    {
        T t = g.GetComponent<T>();
        if (t == null)
        {
            t = g.AddComponent<T>();
        }
        t.duration = duration;
        t.elapsed = 0f;
        t.position = 0f;
        t.complete = false;
        t.DelayTime = 0f;
        t.Easing = null;
        t.OnComplete = null;
        t.enabled = true;
        return t;
    }

    // Sets the value at f, the eased part of the way from the start (0) to the end (1).
    protected abstract void UpdateValue(float f);

    protected virtual void Update()
    {
        if (complete)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed < DelayTime)
        {
            return;
        }
        position = Mathf.Min(elapsed - DelayTime, duration);
        Apply();
    }

    public void Skip()
    {
        if (complete)
        {
            return;
        }
        position = duration;
        Apply();
    }

    void Apply()
    {
        float t = duration > 0f ? position / duration : 1f;
        UpdateValue((Easing ?? Linear.EaseNone).Ease(t));
        if (position < duration)
        {
            return;
        }
        complete = true;
        enabled = false;
        Uween.Callback callback = OnComplete;
        OnComplete = null;
        if (callback != null)
        {
            callback();
        }
    }
}
