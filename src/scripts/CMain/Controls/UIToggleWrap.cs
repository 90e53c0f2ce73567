/*
 * Script-facing helpers set and read a UIToggle's checked value by control name or handle,
 * skipping controls that cannot be found.
 */
using UnityEngine;

[CustomLuaClass]
public class UIToggleWrap : UIWidgetContainerWrap
{
    public static void SetValueN(int wndHandle, string ctrlName, bool value)
    {
        SetValue(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), value);
    }

    public static void SetValue(int wndHandle, int ctrlHandle, bool value)
    {
		UIToggle toggle = GameWindow.GetWindowControl<UIToggle>(wndHandle, ctrlHandle);
		if (toggle != null)
		{
			toggle.value = value;
		}
    }

    public static bool GetValue(int wndHandle, int ctrlHandle)
    {
		UIToggle toggle = GameWindow.GetWindowControl<UIToggle>(wndHandle, ctrlHandle);
		// A missing control reads as false, the same as an unchecked toggle.
		if (toggle == null)
			return false;
		return toggle.value;
    }
}
