/*
 * Exposes UIWidget operations to Lua as static methods that address a widget by window handle plus
 * control handle. Each method looks the control up with GameWindow.GetWindowControl and, when it
 * is not found, does nothing or returns a zero value. The N-suffixed variants take a control name
 * instead, resolve it with GameWindowWrap.GetControlByKey and forward to the handle version.
 * Several methods, such as the width, height and minimum-size getters, have no name variant.
 */
using UnityEngine;
using SLua;
using Debug = UnityEngine.Debug;

[CustomLuaClass]
public class UIWidgetWrap : UIControlWrap
{
    /// <summary>
    /// Protected, so the class is not created directly; its members are used statically.
    /// </summary>
    protected UIWidgetWrap() : base() { }

    /// <summary>
    /// Passes UIWidget as the type to UIControlWrap.CreateAsChild and returns its int result.
    /// </summary>
    public static int CreateAsChild(int wndHandle, int parentHandle, string ctrlName) { return UIControlWrap.CreateAsChild<UIWidget>(wndHandle, parentHandle, ctrlName); }

    public static void SetDimensionsN(int wndHandle, string ctrlName, int w, int h) { SetDimensions(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), w, h); }
    public static void SetDimensions(int wndHandle, int ctrlHandle, int w, int h) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        uiWidget.SetDimensions(w, h);
    }
    
    public static void SetColorN(int wndHandle, string ctrlName, Vector4 c) { SetColor(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), c); }
    public static void SetColor(int wndHandle, int ctrlHandle, Vector4 c) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        // Vector4 components map in order: x to red, y to green, z to blue and w to alpha.
        uiWidget.color = new Color(c.x, c.y, c.z, c.w);
    }

    public static void SetColorScalarN(int wndHandle, string ctrlName, float r, float g, float b, float a) { SetColorScalar(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), r, g, b, a); }
    /// <summary>
    /// Same as SetColor, with the four channels passed as separate floats.
    /// </summary>
    public static void SetColorScalar(int wndHandle, int ctrlHandle, float r, float g, float b, float a) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        uiWidget.color = new Color(r,g,b,a);
    }
    
    public static Vector4 GetColorN(int wndHandle, string ctrlName) { return GetColor(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName)); }
    public static Vector4 GetColor(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        // A missing control returns zero, the same value as transparent black, so callers cannot
        // tell the two cases apart.
        if (uiWidget == null) return Vector4.zero;
        Color color = uiWidget.color;
        // Returned in r, g, b, a order, matching the x, y, z, w order that SetColor reads.
        return new Vector4(color.r, color.g, color.b, color.a);
    }
    
    public static void MakePixelPerfectN(int wndHandle, string ctrlName) { MakePixelPerfect(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName)); }
    public static void MakePixelPerfect(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        uiWidget.MakePixelPerfect();
    }
    
    public static Vector2 GetSizeN(int wndHandle, string ctrlName) {return GetSize(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName)); }
    public static Vector2 GetSize(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        // A missing control reads as a size of 0 by 0.
        if(uiWidget == null) return Vector2.zero;
        return new Vector2(uiWidget.width, uiWidget.height);
    }
    
    public static void SetSizeN(int wndHandle, string ctrlName, int width, int height) { SetSize(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), width, height); }
    /// <summary>
    /// Same effect as SetDimensions; both forward to UIWidget.SetDimensions.
    /// </summary>
    public static void SetSize(int wndHandle, int ctrlHandle, int width, int height) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if(uiWidget == null) return;
        uiWidget.SetDimensions(width, height);
    }
    
    public static void SetWidthN(int wndHandle, string ctrlName, int width) { SetWidth(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), width); }
    public static void SetWidth(int wndHandle, int ctrlHandle, int width) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        // Sets width alone; height is left untouched.
        uiWidget.width = width;
    }

    public static int GetWidth(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        // A result of 0 can mean either a missing control or a widget of zero width.
        if (uiWidget == null) return 0;
        return uiWidget.width;
    }

    public static void SetHeightN(int wndHandle, string ctrlName, int height) { SetHeight(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), height); }
    public static void SetHeight(int wndHandle, int ctrlHandle, int height) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        // Sets height alone; width is left untouched.
        uiWidget.height = height;
    }

    public static int GetHeight(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return 0;
        return uiWidget.height;
    }

    public static void SetPivotN(int wndHandle, string ctrlName, UIWidget.Pivot pivot) { SetPivot(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), pivot); }
    /// <summary>
    /// Sets which point of the widget its transform position refers to.
    /// </summary>
    public static void SetPivot(int wndHandle, int ctrlHandle, UIWidget.Pivot pivot) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        uiWidget.pivot = pivot;
    }

    public static bool IsVisible(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return false;
        // False covers both a missing control and a widget that is not visible.
        return uiWidget.isVisible;
    }

    public static void ResizeCollider(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        // NGUI's ResizeCollider fits an attached collider to the widget's current dimensions.
        uiWidget.ResizeCollider();
    }

    public static int GetMinWidth(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        // A missing control reads as 0 for both minimum sizes.
        if (uiWidget == null) return 0;
        return uiWidget.minWidth;
    }
    public static int GetMinHeight(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return 0;
        return uiWidget.minHeight;
    }

    public static void SetInputEventFilter(int wndHandle, int ctrlHandle, SLua.LuaFunction func) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        // The delegate captures func, so the Lua function stays referenced until the filter is
        // replaced or cleared.
        uiWidget.inputEventFilter = delegate (Vector2 pos) {
            // The Lua function receives x and y as separate numbers. Its result is cast to bool,
            // so any result that is not a boxed bool throws when the filter runs.
            object result = func.call(pos.x, pos.y);
            return (bool)result;
        };
    }
    public static void ClearInputEventFilter(int wndHandle, int ctrlHandle) {
        UIWidget uiWidget = GameWindow.GetWindowControl<UIWidget>(wndHandle, ctrlHandle);
        if (uiWidget == null) return;
        // Setting null removes the filter and releases the captured Lua function.
        uiWidget.inputEventFilter = null;
    }
}
