/*
 * Exposes NGUI button operations to Lua, addressing a control by window handle plus control
 * handle, with N variants that first resolve a control name through
 * GameWindowWrap.GetControlByKey. Click handling and sprite swaps go through UIButton, while
 * enable state, current state and colors go through UIButtonColor, so those methods also work on
 * controls that have only a UIButtonColor. Lookups that find nothing turn setters into no-ops and
 * make getters return false or the Disabled state.
 */
using System;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class UIButtonWrap : UIWidgetContainerWrap {
    public static void SetOnClickN(int wndHandle, String ctrlName, LuaFunction luaFunc) {
        SetOnClick(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), luaFunc);
    }

    /// <summary>
    ///     创建点击事件的回调，此方式内存占用会比较高，所以不建议每次都添加，应该缓存下UIButton有可能会造成内存泄露
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="luaFunc"></param>
    public static void SetOnClick(int wndHandle, int ctrlHandle, LuaFunction luaFunc) {
        var item = GameWindow.GetWindowControl<UIButton>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        // Each call appends a new EventDelegate wrapping the Lua function and keeps the earlier
        // handlers. After two calls, one click invokes both functions until ClearOnClick empties
        // the list.
        item.onClick.Add(new EventDelegate(delegate () {
            luaFunc.call();
        }));
    }

    public static void ClearOnClick(int wndHandle, int ctrlHandle) {
        var item = GameWindow.GetWindowControl<UIButton>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        // Removes every click delegate on the button, including any added from C# rather than
        // through SetOnClick.
        item.onClick.Clear();
    }

    public static void ClearOnClicktN(int wndHandle, String ctrlName) {
        ClearOnClick(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }


    public static void SetEnabledN(int wndHandle, String ctrlName, bool isEnabled) {
        SetEnabled(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), isEnabled);
    }

    /// <summary>
    ///     设置按钮禁止
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="isEnabled"></param>
    public static void SetEnabled(int wndHandle, int ctrlHandle, bool isEnabled) {
        var btn = GameWindow.GetWindowControl<UIButtonColor>(wndHandle, ctrlHandle);
        if (btn == null) {
            return;
        }
        btn.isEnabled = isEnabled;
    }

    public static void SetHierarchyEnabled(int wndHandle, int ctrlHandle, bool isEnabled) {
        var go = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (go == null) {
            return;
        }
        // Switches every UIButtonColor on go and its children in one call. Buttons on inactive
        // objects are skipped because GetComponentsInChildren is called without includeInactive.
        var array = go.GetComponentsInChildren<UIButtonColor>();
        if (array != null) {
            foreach (UIButtonColor btn in array) {
                btn.isEnabled = isEnabled;
            }
        }
    }

    public static bool GetEnabledN(int wndHandle,String ctrlName) {
        return GetEnabled(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }

    /// <summary>
    ///     获取按钮的状态
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <returns></returns>
    public static bool GetEnabled(int wndHandle, int ctrlHandle) {
        var btn = GameWindow.GetWindowControl<UIButtonColor>(wndHandle, ctrlHandle);
        if (btn == null) {
            return false;
        }

        return btn.isEnabled;
    }

    public static UIButtonColor.State GetState(int wndHandle, int ctrlHandle) {
        var btn = GameWindow.GetWindowControl<UIButtonColor>(wndHandle, ctrlHandle);
        if (btn == null) {
            // An unknown control reports Disabled, the same as a real disabled button.
            return UIButtonColor.State.Disabled;
        }
        return btn.state;
    }

    /// <summary>
    ///     设置UIButton下不同状态的颜色
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="state"></param>
    /// <param name="colorV4"></param>
    public static void SetStateColor(int wndHandle, int ctrlHandle, UIButtonColor.State state, Vector4 colorV4) {
        var btn = GameWindow.GetWindowControl<UIButtonColor>(wndHandle, ctrlHandle);
        if (btn == null) {
            return;
        }
        // The Vector4 components map to r, g, b, a in order; for example (1, 0, 0, 1) is opaque
        // red.
        var color = new Color(colorV4.x, colorV4.y, colorV4.z, colorV4.w);
        switch (state) {
            case UIButtonColor.State.Normal: {
                    // The Normal color is written to the UIWidget on the same object rather than
                    // to a field on the button, so it sets that widget's color directly.
                    var widget = btn.GetComponent<UIWidget>();
                    if (widget != null) {
                        widget.color = color;
                    }
                }
                break;
            case UIButtonColor.State.Hover:
                btn.hover = color;
                break;
            case UIButtonColor.State.Pressed:
                btn.pressed = color;
                break;
            case UIButtonColor.State.Disabled:
                btn.disabledColor = color;
                break;
        }
    }

    /// <summary>
    ///     设置UIButton下不同状态的图集精灵图,只能设置UIButton图集精灵图状态机
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="state"></param>
    /// <param name="spriteName"></param>
    public static void SetStateSpriteName(int wndHandle, int ctrlHandle, UIButtonColor.State state, String spriteName) {
        // Sprite swaps need a UIButton rather than just a UIButtonColor, because the per-state
        // sprite names are UIButton fields.
        UIButton btn = GameWindow.GetWindowControl<UIButton>(wndHandle, ctrlHandle);
        if (btn == null) {
            return;
        }
        switch (state) {
            case UIButtonColor.State.Normal:
                btn.normalSprite = spriteName;
                break;
            case UIButtonColor.State.Hover:
                btn.hoverSprite = spriteName;
                break;
            case UIButtonColor.State.Pressed:
                btn.pressedSprite = spriteName;
                break;
            case UIButtonColor.State.Disabled:
                btn.disabledSprite = spriteName;
                break;
        }
    }
}
