/*
 * Reads and sets the enabled flag of a Collider found by window and control handle, so Lua can
 * turn a control's hit detection on or off. An unknown control reads as disabled, and a set on it
 * is ignored.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class UIColliderWrap : UIControlWrap {
    public static bool GetEnabled(int wndHandle, int ctrlHandle) {
        var target = GameWindow.GetWindowControl<Collider>(wndHandle, ctrlHandle);
        if (target == null) {
            return false;
        }
        return target.enabled;
    }

    public static void SetEnabled(int wndHandle, int ctrlHandle, bool enabled) {
        var target = GameWindow.GetWindowControl<Collider>(wndHandle, ctrlHandle);
        if (target == null) {
            return;
        }
        if (target != null) {
            target.enabled = enabled;
        }
    }
}
