// NGUI stand-in: EventDelegate, a callback set in code or a target component and method name set in a prefab.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [NonSerialized] Callback mCallback;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public MonoBehaviour target
    {
        get { return mTarget; }
        set { mTarget = value; }
    }

    public string methodName
    {
        get { return mMethodName; }
        set { mMethodName = value; }
    }

    // Calls the callback, or the target's method with no parameters found by its name.
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName))
        {
            return false;
        }
        // Only a method with no parameters is found; NGUI can also call methods given parameters.
        MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null)
        {
            Debug.LogError("EventDelegate: " + mTarget.GetType() + " has no method " + mMethodName + "()");
            return false;
        }
        ((Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m))();
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list != null)
        {
            foreach (EventDelegate d in list.ToArray())
            {
                if (d != null)
                {
                    d.Execute();
                }
            }
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        // A null list throws here; NGUI logs a warning and returns null.
        EventDelegate d = list.Find(e => e.mCallback == callback);
        if (d == null)
        {
            d = new EventDelegate(callback);
            list.Add(d);
        }
        return d;
    }
}
