/*
 * Lua helpers that send bounds recalculation and bounds width and height settings to a
 * SchoolScrollView control, looked up by window and control handles. Each call does nothing if the
 * control is not found.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class SchoolScrollViewWrap
{
    public SchoolScrollViewWrap()
    {
    }

    /// <summary>
    /// Lua calls this method by the exact name ReCalculateBuounds.
    /// </summary>
    public static void ReCalculateBuounds(int wndHandle, int ctrlHandle)
    {
        SchoolScrollView ssv = GameWindow.GetWindowControl<SchoolScrollView>( wndHandle, ctrlHandle );
        if (null == ssv) { return; }

        ssv.ReCalculateBuounds();
    }

    /// <summary>
    /// left and right, like top and bottom below, are passed through unchanged; SchoolScrollView
    /// decides what they mean.
    /// </summary>
    public static void SetBoundsWidth(int wndHandle, int ctrlHandle, float left, float right)
    {
        SchoolScrollView ssv = GameWindow.GetWindowControl<SchoolScrollView>( wndHandle, ctrlHandle );
        if (null == ssv) { return; }

        ssv.SetBoundsWidth(left, right);
    }

    public static void SetBoundsHeight(int wndHandle, int ctrlHandle, float top, float bottom)
    {
        SchoolScrollView ssv = GameWindow.GetWindowControl<SchoolScrollView>( wndHandle, ctrlHandle );
        if (null == ssv) { return; }

        ssv.SetBoundsHeight(top, bottom);
    }
}
