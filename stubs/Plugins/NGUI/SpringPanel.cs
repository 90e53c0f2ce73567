// NGUI stand-in: SpringPanel, which eases a scroll view's panel to a target position over the following frames.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIScrollView mScroll;

    // Starts (or retargets) the spring on the panel's object.
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    // Each frame closes part of the distance; near the target it lands there, stops and reports.
    void Update()
    {
        if (mScroll == null)
        {
            mScroll = GetComponent<UIScrollView>();
        }
        Vector3 pos = transform.localPosition;
        bool done;
        Vector3 next = Step(pos, target, strength, out done);
        if (mScroll != null)
        {
            mScroll.MoveRelative(next - pos);
        }
        else
        {
            transform.localPosition = next;
        }
        if (done)
        {
            enabled = false;
            if (onFinished != null)
            {
                onFinished();
            }
            if (mScroll != null && mScroll.onStoppedMoving != null)
            {
                mScroll.onStoppedMoving();
            }
        }
    }

    // One frame of a spring: part of the way to the target, or the target itself when close.
    internal static Vector3 Step(Vector3 from, Vector3 to, float strength, out bool done)
    {
        Vector3 next = Vector3.Lerp(from, to, 1f - (float)System.Math.Exp(-strength * Time.unscaledDeltaTime));
        Vector3 left = to - next;
        done = left.x * left.x + left.y * left.y + left.z * left.z < 0.01f;
        return done ? to : next;
    }
}
