/*
 * Exposes an NGUI UIPanel's clip offset, size and floating widget to Lua, by control name or by
 * handle. When a lookup fails, getters return a zero offset or -1 for width and height, and
 * setters return without effect.
 */
using UnityEngine;
    
[CustomLuaClass]
public class UIPanelWrap : UIControlWrap
{
    public static Vector2 GetClipOffsetN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        return GetClipOffset(wndHandle, ctrlHandle);
    }

    public static Vector2 GetClipOffset(int wndHandle, int ctrlHandle)
    {
        UIPanel panel = GameWindow.GetWindowControl<UIPanel>(wndHandle, ctrlHandle);
        // Vector3.zero is converted implicitly to the Vector2 return type, giving (0, 0).
        if (null == panel) return Vector3.zero;
        return panel.clipOffset;
    }

    public static void SetClipOffseteN(int wndHandle, string ctrlName, Vector2 clipOffset)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetClipOffset(wndHandle, ctrlHandle, clipOffset);
    }

    public static void SetClipOffset(int wndHandle, int ctrlHandle, Vector2 clipOffset)
    {
        UIPanel panel = GameWindow.GetWindowControl<UIPanel>(wndHandle, ctrlHandle);
        if (null == panel) return;
        panel.clipOffset = clipOffset;
    }

    public static float GetWidth(int wndHandle, int ctrlHandle)
    {
        UIPanel panel = GameWindow.GetWindowControl<UIPanel>(wndHandle, ctrlHandle);
        // Lua can compare against -1 to detect that no panel was found.
        if (null == panel) return -1;
        return panel.width;
    }

    public static float GetHeight(int wndHandle, int ctrlHandle)
    {
        UIPanel panel = GameWindow.GetWindowControl<UIPanel>(wndHandle, ctrlHandle);
        if (null == panel) return -1;
        return panel.height;
    }
    
    public static void SetFloatWidget(int wndHandle, int panelHandle, int ctrlWndHandle, int ctrlHandle)
    {
        // The panel and the widget each have their own window handle, so they may come from
        // different windows. Only the panel has to be found for the call to proceed.
        UIPanel panel = GameWindow.GetWindowControl<UIPanel>(wndHandle, panelHandle);
        UIWidget widget = GameWindow.GetWindowControl<UIWidget>(ctrlWndHandle, ctrlHandle);
        if (null == panel) return;
        panel.SetFloatWidget(widget);
    }
}
