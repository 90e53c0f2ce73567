/*
 * Lets Lua set valueF on a window's UIWidgetContainer control, found either by handle or by name
 * through GameWindowWrap.GetControlByKey. A missing control is silently ignored.
 */
using UnityEngine;
using SLua;
using Debug = UnityEngine.Debug;

[CustomLuaClass]
public class UIWidgetContainerWrap : UIControlWrap
{
    public static void Set_ValueFN(int wndHandle, string ctrlName, float val) { Set_ValueF(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), val); }
    public static void Set_ValueF(int wndHandle, int ctrlHandle, float val) {
        UIWidgetContainer uiWidgetContainer = GameWindow.GetWindowControl<UIWidgetContainer>(wndHandle, ctrlHandle);
        if (uiWidgetContainer == null) return;
        uiWidgetContainer.valueF = val;
    }
}
