/*
 * Lets Lua drive a navigation group control through static calls that take integer window and
 * control handles. Each operation has two forms. The N form turns a control name into a handle
 * with GameWindowWrap.GetControlByKey and passes it to the handle form. The handle form fetches
 * the GKUINavigationGroup with GameWindow.GetWindowControl and forwards the call when one is
 * found. No state is kept here: the Lua callback and the per-button settings are stored on the
 * group, so it does not matter which form set them.
 */
using UnityEngine;
using GameKit;
using SLua;

/// <summary>
/// NGUI的容器封装处理
/// 
/// 1. 因为Lua中只有function，delegate和LambdaExpression处理的不好，这里有很多直接把函数封装
/// 2. Wrap调用只是简单的中间层加一个对象转换，逻辑不会在该层实现。
/// 
/// </summary>
[CustomLuaClass]
public class GKUINavigationWrap
{


    /// <summary>
    /// 注册状态改变事件
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="luaFunction"></param>
    public static void RegisterChangedEventN(int wndHandle, string ctrlName, LuaFunction luaFunction)
    {
        // GetControlByKey yields -1 when the window handle is unknown, and that -1 is passed on as
        // the control handle. Lua code that calls often can keep the handle and call
        // RegisterChangedEvent directly, which skips this name lookup.
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        RegisterChangedEvent(wndHandle, ctrlHandle, luaFunction);
    }

    public static void RegisterChangedEvent(int wndHandle, int ctrlHandle, LuaFunction luaFunction)
    {
        // A missing group makes the call a no-op, so registering on a window that is not yet
        // loaded is silently lost and must be repeated later.
        GKUINavigationGroup group = GameWindow.GetWindowControl<GKUINavigationGroup>(wndHandle, ctrlHandle);
        if (group != null)
        {
            // The Lua function is stored unchanged on the group. A second registration writes to
            // the same member again.
            group.Callabck = luaFunction;
        }
    }

    /// <summary>
    /// 通过名称设置内部按钮状态
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="id"></param>
    public static void SelectN(int wndHandle, string ctrlName, int id)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        Select(wndHandle, ctrlHandle, id);
    }

    /// <summary>
    /// 通过Id设置Button内部状态
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="id"></param>
    public static void Select(int wndHandle, int ctrlHandle, int id)
    {
        GKUINavigationGroup group = GameWindow.GetWindowControl<GKUINavigationGroup>(wndHandle, ctrlHandle);
        if (group != null)
        {
            // id names a button inside the group. This wrapper does no range or existence check on
            // id, so any check on id is left to the group.
            group.Select(id);
        }
    }


    /// <summary>
    /// 获取选中的按钮
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <returns></returns>
    public static int GetSelectedIdN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        return GetSelectedId(wndHandle, ctrlHandle);
    }

    public static int GetSelectedId(int wndHandle, int ctrlHandle)
    {
        GKUINavigationGroup group = GameWindow.GetWindowControl<GKUINavigationGroup>(wndHandle, ctrlHandle);
        if (group != null)
        {
            // The id comes straight from the group, without any translation.
            return group.GetSelectedId();
        }

        // -1 is the fallback when no GKUINavigationGroup matches the handles, so Lua should read
        // -1 as "no selection available".
        return -1;
    }


    /// <summary>
    /// 通过名称设置内部按钮状态
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="id"></param>
    /// <param name="value"></param>
    public static void SetButtonEnabledN(int wndHandle, string ctrlName, int id, bool value)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetButtonEnabled(wndHandle, ctrlHandle, id, value);
    }

    /// <summary>
    /// 通过Id设置Button内部状态
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="id"></param>
    /// <param name="value"></param>
    public static void SetButtonEnabled(int wndHandle, int ctrlHandle, int id, bool value)
    {
        GKUINavigationGroup group = GameWindow.GetWindowControl<GKUINavigationGroup>(wndHandle, ctrlHandle);
        if (group != null)
        {
            // value is passed through unchanged: true enables the button with this id and false
            // disables it.
            group.SetEnabled(id, value);
        }
    }


    /// <summary>
    /// 设置内部Button按钮可见状态
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="id"></param>
    /// <param name="value"></param>
    public static void SetButtonVisibleN(int wndHandle, string ctrlName, int id, bool value)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetButtonVisible(wndHandle, ctrlHandle, id, value);
    }

    public static void SetButtonVisible(int wndHandle, int ctrlHandle, int id, bool value)
    {
        GKUINavigationGroup group = GameWindow.GetWindowControl<GKUINavigationGroup>(wndHandle, ctrlHandle);
        if (group != null)
        {
            // Only visibility changes here. Whether the button can be selected is set separately
            // through SetCanSelected.
            group.SetVisible(id, value);
        }
    }

    /// <summary>
    /// 设置是否可选中
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="id"></param>
    /// <param name="value"></param>
    public static void SetCanSelectedN(int wndHandle, string ctrlName, int id, bool value)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetCanSelected(wndHandle, ctrlHandle, id, value);
    }

    public static void SetCanSelected(int wndHandle, int ctrlHandle, int id, bool value)
    {
        GKUINavigationGroup group = GameWindow.GetWindowControl<GKUINavigationGroup>(wndHandle, ctrlHandle);
        if (group != null)
        {
            // value controls whether the button with this id may become selected. It does not
            // change the button's visibility or enabled state.
            group.SetCanSelected(id, value);
        }
    }
}
