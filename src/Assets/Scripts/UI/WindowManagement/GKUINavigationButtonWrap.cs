/*
 * Lets Lua configure a GKUINavigationButton: its click handler, its enabled state and its button
 * and disabled types. Each setting comes in a handle form, and click handler and enabled state
 * also in a name form that resolves the control name to a handle through
 * GameWindowWrap.GetControlByKey before calling the handle form. Controls without a
 * GKUINavigationButton are ignored.
 */
using System.Runtime.CompilerServices;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class GKUINavigationButtonWrap
{

    /// <summary>
    /// Name variant of SetOnClick; an unknown name yields whatever handle GetControlByKey returns,
    /// and the handle form then finds no button.
    /// </summary>
    public static void SetOnClickN(int wndHandle, string ctrlName, LuaFunction luaFunction)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetOnClick(wndHandle, ctrlHandle, luaFunction);
    }
    public static void SetOnClick(int wndHandle, int ctrlHandle, LuaFunction luaFunction)
    {
        GKUINavigationButton navButton = GameWindow.GetWindowControl<GKUINavigationButton>(wndHandle, ctrlHandle);
        if (null != navButton)
        {
            // The LuaFunction is stored as given, so each call replaces the previous handler and
            // null clears it.
            navButton.OnClickHandler = luaFunction;
        }
    }
    public static void SetEnabledN(int wndHandle, string ctrlName, bool value)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetEnabled(wndHandle, ctrlHandle, value);
    }
    /// <summary>
    /// The value is passed straight to the button's SetEnabled; how it looks while disabled is
    /// chosen by ChangeDisabledType.
    /// </summary>
    public static void SetEnabled(int wndHandle, int ctrlHandle, bool value)
    {
        GKUINavigationButton navButton = GameWindow.GetWindowControl<GKUINavigationButton>(wndHandle, ctrlHandle);
        if (null != navButton)
        {
            navButton.SetEnabled(value);
        }
    }
    public static void ChangeButtonType(int wndHandle, int ctrlHandle, NavigationButtonType type)
    {
        GKUINavigationButton navButton = GameWindow.GetWindowControl<GKUINavigationButton>(wndHandle, ctrlHandle);
        if (null != navButton)
        {
            navButton.ChangeButtonType(type);
        }
    }
    public static void ChangeDisabledType(int wndHandle, int ctrlHandle, NavigationButtonType type)
    {
        GKUINavigationButton navButton = GameWindow.GetWindowControl<GKUINavigationButton>(wndHandle, ctrlHandle);
        if (null != navButton)
        {
            navButton.ChangeDisabledType(type);
        }
    }
}
