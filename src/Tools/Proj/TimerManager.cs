/*
 * Timer handles come from a counter that starts at 1 and never repeats a value. Each Update drives
 * every timer once, except a timer whose window handle is non-negative and whose window
 * GetGameWindow no longer finds; that timer is destroyed and removed instead. A negative window
 * handle keeps a timer until RemoveTimer is called.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器管理：每帧驱动 Timer，窗口关闭后移除其定时器
/// </summary>
public class TimerManager : SingletonGameObject<TimerManager>
{
    Dictionary<int, Timer> _Timers = new Dictionary<int, Timer>();
    int _NextHandle = 1;

    public static int AddTimer(int wndHandle, float delay)
    {
        TimerManager manager = SharedInstance;
        Timer timer = new Timer(delay);
        timer.WndHandle = wndHandle;
        manager._Timers.Add(manager._NextHandle, timer);
        // This is a post-increment: the first call stores the timer under 1 and returns 1, leaving
        // 2 for the next call.
        return manager._NextHandle++;
    }

    public static Timer GetTimer(int handle)
    {
        Timer timer;
        SharedInstance._Timers.TryGetValue(handle, out timer);
        return timer;
    }

    public static void RemoveTimer(int handle)
    {
        Timer timer = GetTimer(handle);
        if (timer != null)
        {
            timer.Destroy();
            SharedInstance._Timers.Remove(handle);
        }
    }

    void Update()
    {
        // The loop iterates a copy, because RemoveTimer deletes entries from _Timers while the
        // loop is running.
        foreach (KeyValuePair<int, Timer> pair in new List<KeyValuePair<int, Timer>>(_Timers))
        {
            if (pair.Value.WndHandle >= 0 && GameWindow.GetGameWindow(pair.Value.WndHandle) == null)
            {
                RemoveTimer(pair.Key);
            }
            else
            {
                pair.Value.Update();
            }
        }
    }
}
