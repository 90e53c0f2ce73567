/*
 * Reads and toggles the enabled flag of a component found by type name on a window control's
 * GameObject. The GetComponent(string) result is cast with as MonoBehaviour. A missing or
 * non-MonoBehaviour component therefore reads as false and is left untouched on set.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class UIMonoBehaviour : UIControlWrap
{
    public static bool GetEnabled(int wndHandle, int ctrlHandle, string componentTypeName)
    {
        GameObject go = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (null == go) return false;
        MonoBehaviour cmp = go.GetComponent(componentTypeName) as MonoBehaviour;
        if (null != cmp) return cmp.enabled;
        return false;
    }

    public static void SetEnabled(int wndHandle, int ctrlHandle, string componentTypeName, bool enabled)
    {
        GameObject go = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (null == go) return;
        MonoBehaviour cmp = go.GetComponent(componentTypeName) as MonoBehaviour;
        if (null != cmp) cmp.enabled = enabled;
    }
}
