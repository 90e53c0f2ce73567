/*
 * Gives Lua access to an NGUI UIProgressBar: creating one as a child control, reading and setting
 * its value, hooking its change event and animating it with a tween. A missing control makes
 * GetValue return 0, which Lua cannot tell apart from an empty bar.
 */
using UnityEngine;

[CustomLuaClass]
public class UIProgressBarWrap : UIWidgetContainerWrap
{
    public static int CreateAsChild(int wndHandle, int parentHandle, string ctrlName)
    {
        return CreateAsChild<UIProgressBar>(wndHandle, parentHandle, ctrlName);
    }

    public static float GetValue(int wndHandle, int ctrlHandle)
    {
        UIProgressBar progressBar = GameWindow.GetWindowControl<UIProgressBar>(wndHandle, ctrlHandle);
        if (null == progressBar) return 0.0f;
        return progressBar.value;
    }

    public static void SetValue(int wndHandle, int ctrlHandle, float val)
    {
        UIProgressBar progressBar = GameWindow.GetWindowControl<UIProgressBar>(wndHandle, ctrlHandle);
        if (null == progressBar) return;
        progressBar.value = val;
    }

    public static void AddOnChange(int wndHandle, int ctrlHandle, SLua.LuaFunction callback)
    {
        UIProgressBar cmp = GameWindow.GetWindowControl<UIProgressBar>(wndHandle, ctrlHandle);
        if (null == cmp)
            return;
        // Each call appends another entry to onChange. The callback reads cmp.value when the
        // change fires and skips Lua when callback is null.
        cmp.onChange.Add(new EventDelegate(new EventDelegate.Callback(() => {
                if (callback != null)
                    callback.call(cmp.value);
            })));
    }

    public static void Anim_TweenSlider(int wndHandle, int ctrlHandle, float duration,
                                        float delay, float from, float to,  
                                        UTweenEaseType easeType, SLua.LuaFunction callback)
    {
        GameObject go = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (null == go) return;
        // Set up like the label tween: created with duration and target value, then given delay,
        // start value and easing, plus an optional completion callback checked for null when it
        // fires.
        GameKit.TweenFillSlider tweenValue = GameKit.TweenFillSlider.Add(go, duration, to);
        tweenValue.DelayTime = delay;
        tweenValue.from = from;
        tweenValue.Easing = UTweenEraseHelper.GetErasings(easeType);
        tweenValue.OnComplete += delegate() {
            if (null != callback) callback.call();
        };
    }

}
