/*
 * Gives Lua handle-based control over timers held by TimerManager. CreateTimer returns an int
 * handle, and the other methods use that handle to look up the timer and act on it, doing nothing
 * or returning false or 0 when the handle is unknown. A usual sequence is create, register
 * callbacks, set delay or repeat count, Start, and finally Destroy to remove the timer from the
 * manager.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class TimerWrap {
    public static int CreateTimer(int wnd, float delay) {
        // Delays below 0.01 are replaced with 0.5 rather than clamped: 0 or 0.005 become 0.5,
        // while 0.01 stays 0.01.
        delay = (delay < 0.01)? 0.5f: delay;
        return TimerManager.AddTimer(wnd, delay);
    }

    public static void RegisterTimerEvent(int handle, LuaFunction timerCallback) {
        var timer = TimerManager.GetTimer(handle);
        if (timer!=null) {
            timer.SetTimerCallback(timerCallback);
        }
    }

    public static void RegisterTimerCompleteEvent(int handle, LuaFunction callback) {
        var timer = TimerManager.GetTimer(handle);
        if (timer != null) {
            timer.SetCompleteCallback(callback);
        }
    }

    public static void SetDelay(int handle, float delay) {
        var timer = TimerManager.GetTimer(handle);
        if (timer != null) {
            // No minimum is applied here, so a delay of 0 reaches the timer unchanged.
            timer.Delay = delay;
        }
    }

    public static void SetRepeatCount(int handle, int repeat) {
        var timer = TimerManager.GetTimer(handle);
        if (timer != null) {
            timer.RepeatCount = repeat;
        }
    }

    public static void Start(int handle) {
        var timer = TimerManager.GetTimer(handle);
        if (timer != null) {
            timer.Start();
        }
    }

    public static bool Running(int handle) {
        var timer = TimerManager.GetTimer(handle);
        if (timer != null) {
            return timer.Running;
        }
        return false;
    }

    public static void Stop(int handle) {
        var timer = TimerManager.GetTimer(handle);
        if (timer != null) {
            timer.Stop();
        }
    }

    public static void Reset(int handle) {
        var timer = TimerManager.GetTimer(handle);
        if (timer != null) {
            timer.Reset();
        }
    }

    public static int CurrentCount(int handle) {
        var timer = TimerManager.GetTimer(handle);
        if (timer != null) {
            return timer.CurrentCount;
        }
        return 0;
    }

    public static void Destroy(int handle) {
        // Goes straight to TimerManager.RemoveTimer, without the lookup that the other methods
        // use.
        TimerManager.RemoveTimer(handle);
    }
}
