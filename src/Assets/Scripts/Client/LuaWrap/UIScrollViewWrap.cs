/*
 * Forwards Lua calls to an NGUI UIScrollView: bounds and spring control, scrollbar refresh,
 * moving, dragging and scrolling the content, and drag and stop events. Every method except
 * GetUIPanel finds the control with GameWindow.GetWindowControl<UIScrollView>. When it is missing,
 * they return quietly or return false. GetUIPanel instead hands Lua a handle to the scroll view's
 * own panel, so panel wrappers such as UIPanelWrap.GetClipOffset can be used on it.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class UIScrollViewWrap : UIControlWrap
{
    public static int GetUIPanel(int wndHandle, int ctrlHandle)
    {
        // The window is looked up first because it receives the panel registration. The control
        // itself is found through GameWindow.GetObject by its handle alone. -1 comes back if the
        // window, the object or its UIScrollView is missing.
        GameWindow gameWnd = GameWindow.GetGameWindow(wndHandle);
        if (null == gameWnd) return -1;
        GameObject go = GameWindow.GetObject(ctrlHandle);
        if (null == go) return -1;
        UIScrollView scrollView = go.GetComponent<UIScrollView>();
        if (null == scrollView) return -1;
        // The panel's GameObject is registered with the window through AddObject, and the int it
        // returns is passed back to Lua as the panel's handle.
        return gameWnd.AddObject(scrollView.panel.gameObject);
    }
    
    public static bool RestrictWithinBounds(int wndHandle, int ctrlHandle, bool instant)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return false;
        // Returns UIScrollView's own result. False also comes back when the control is missing, so
        // false alone does not show whether the control exists.
        return ctrlScrollView.RestrictWithinBounds(instant);
    }

    public static bool RestrictWithinBounds(int wndHandle, int ctrlHandle, bool instant, bool horizontal, bool vertical)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return false;
        return ctrlScrollView.RestrictWithinBounds(instant, horizontal, vertical);
    }

    public static void DisableSpring(int wndHandle, int ctrlHandle)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return;
        ctrlScrollView.DisableSpring();
    }

    public static void UpdateScrollbars(int wndHandle, int ctrlHandle)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return;
        // This overload always asks for bounds recalculation, the same as calling the
        // three-argument overload with true.
        ctrlScrollView.UpdateScrollbars(true);
    }

    public static void UpdateScrollbars(int wndHandle, int ctrlHandle, bool recalculateBounds)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return;
        ctrlScrollView.UpdateScrollbars(recalculateBounds);
    }

    public static void SetDragAmount(int wndHandle, int ctrlHandle, float x, float y, bool updateScrollbars)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return;
        // x and y go straight to UIScrollView.SetDragAmount together with the updateScrollbars
        // flag; this wrapper does no range checking.
        ctrlScrollView.SetDragAmount(x, y, updateScrollbars);
    }

    public static void InvalidateBounds(int wndHandle, int ctrlHandle)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return;
        ctrlScrollView.InvalidateBounds();
    }

    public static void ResetPosition(int wndHandle, int ctrlHandle)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return;
        ctrlScrollView.ResetPosition();
    }

    public static void UpdatePosition(int wndHandle, int ctrlHandle)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return;
        ctrlScrollView.UpdatePosition();
    }

    public static void OnScrollBar(int wndHandle, int ctrlHandle)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView) return;
        ctrlScrollView.OnScrollBar();
    }

    public static void MoveRelative(int wndHandle, int ctrlHandle, Vector3 relative)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if(null == ctrlScrollView) return;
        ctrlScrollView.MoveRelative(relative);
    }
    
    public static void MoveAbsolute(int wndHandle, int ctrlHandle, Vector3 relative)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if(null == ctrlScrollView) return;
        ctrlScrollView.MoveAbsolute(relative);
    }
    
    public static void Drag(int wndHandle, int ctrlHandle)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if(null == ctrlScrollView) return;
        ctrlScrollView.Drag();
    }
    
    public static void Scroll(int wndHandle, int ctrlHandle, float delta)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if(null == ctrlScrollView) return;
        ctrlScrollView.Scroll(delta);
    }

    public static void AddOnDragStarted(int wndHandle, int ctrlHandle, LuaFunction luaFunction)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView)
            return;
        // The += adds another handler on every call, and no method here removes one, so
        // registering twice makes Lua run twice per drag start. The drag-finished and
        // stopped-moving hooks below behave the same way.
        ctrlScrollView.onDragStarted += delegate() { luaFunction.call(); };
    }

    public static void AddOnDragFinished(int wndHandle, int ctrlHandle, LuaFunction luaFunction)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, ctrlHandle);
        if (null == ctrlScrollView)
            return;
        ctrlScrollView.onDragFinished += delegate() { luaFunction.call(); };
    }
    
    public static void AddOnStoppedMoving(int wndHandle, int itemHandle, LuaFunction luaFunc)
    {
        UIScrollView ctrlScrollView = GameWindow.GetWindowControl<UIScrollView>(wndHandle, itemHandle);
        if (null == ctrlScrollView) return;
        // Here the control handle arrives as itemHandle and is used exactly like ctrlHandle in the
        // other methods.
        ctrlScrollView.onStoppedMoving += delegate() { luaFunc.call(); };
    }
}
