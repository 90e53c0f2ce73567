/*
 * Lets Lua drive a two-state switch control through integer window and control handles. Initialize
 * hooks a Lua function to value changes. The other two methods read and write CurrentValue. Every
 * method does nothing, or returns false, when the GKUISwitch is not found.
 */
using UnityEngine;
using GameKit;
using SLua;

/// <summary>
/// NGUI的Switch的UI封装
/// 
/// 1. 因为Lua中只有function，delegate和LambdaExpression处理的不好，这里有很多直接把函数封装
/// 2. Wrap调用只是简单的中间层加一个对象转换，逻辑不会在该层实现。
/// 
/// </summary>
[CustomLuaClass]
public class GKUISwitchWrap : MonoBehaviour
{
    public static void Initialize(int wndHandle, int ctrlHandle, LuaFunction onValueChanged)
    {
        GKUISwitch btn = GameWindow.GetWindowControl<GKUISwitch>(wndHandle, ctrlHandle);
        if (btn != null)
        {
            btn.Initialize((_value) =>{

                // Passes only the new value to Lua. The closure keeps onValueChanged alive while
                // the switch holds it.
                onValueChanged.call(_value);
            });
        }
    }

    public static void SetCurrentValue(int wndHandle, int ctrlHandle, bool value)
    {
        GKUISwitch btn = GameWindow.GetWindowControl<GKUISwitch>(wndHandle, ctrlHandle);
        if (btn != null)
        {
           btn.CurrentValue = value;
        }
    }

    public static bool GetCurrentValue(int wndHandle, int ctrlHandle)
    {
        GKUISwitch btn = GameWindow.GetWindowControl<GKUISwitch>(wndHandle, ctrlHandle);
        if (btn != null)
        {
            return btn.CurrentValue;
        }
        // false is also what Lua receives for a missing switch, so it cannot be told apart from a
        // switch that is off.
        return false;
    }
}
