/*
 * Exposes scroll-view item operations to Lua as static methods that address a control by a window
 * handle plus either a control handle or a control name. Each method ending in N resolves the name
 * with GameWindowWrap.GetControlByKey and passes the resulting handle to its handle-taking twin,
 * so the behavior lives only in the twin. The twins fetch the ScrollViewItem through
 * GameWindow.GetWindowControl and forward the call. When that lookup yields null, setters do
 * nothing and getters return a fallback (0, false or -1) instead of throwing. Per-element
 * operations take a string key naming an entry inside the item.
 */
using System;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class ScrollViewItemWrap {
    /// <summary>
    /// An unknown window or control returns 0, which Lua cannot tell apart from a real zero width.
    /// </summary>
    public static float GetItemWidth(int wndHandle, int ctrlHandle) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return 0;
        }
        return item.ItemWidth;
    }

    /// <summary>
    /// Uses the same lookup and 0 fallback as GetItemWidth, but reads ItemHeight.
    /// </summary>
    public static float GetItemHeight(int wndHandle, int ctrlHandle) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return 0;
        }
        return item.ItemHeight;
    }

    /// <summary>
    /// 延迟初始化
    /// </summary>
    public static void RegisterLazyInitN(int wndHandle, String ctrlName, LuaFunction luaFuncxt) {
        // The name is turned into a control handle first, and the lookup in RegisterLazyInit then
        // decides whether anything is registered.
        RegisterLazyInit(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), luaFuncxt);
    }

    /// <summary>
    /// 延迟初始化
    /// </summary>
    public static void RegisterLazyInit(int wndHandle, int ctrlHandle, LuaFunction luaFunc) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        // The Lua function is handed to the item, which decides when it runs; a missing item
        // silently drops the callback.
        item.RegisterLazyInit(luaFunc);
    }

    /// <summary>
    /// item初始化状态改变
    /// </summary>
    public static void RegisterInitStateChangedN(int wndHandle, String ctrlName, LuaFunction luaFunc) {
        RegisterInitStateChanged(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), luaFunc);
    }

    /// <summary>
    /// item初始化状态改变
    /// </summary>
    public static void RegisterInitStateChanged(int wndHandle, int ctrlHandle, LuaFunction luaFunc) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        // As with lazy init, the callback is stored on the item, and a failed lookup drops it
        // without any error reaching Lua.
        item.RegisterInitStateChanged(luaFunc);
    }

    public static void RegisterViewEventN(int wndHandle, string ctrlName, String eventName, LuaFunction luaFunction) {
        RegisterViewEvent(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), eventName, luaFunction);
    }

    public static void RegisterViewEvent(int wndHandle, int ctrlHandle, String eventName, LuaFunction luaFunction) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }

        // eventName is passed through untouched, so which event names have any effect is decided
        // by ScrollViewItem.RegisterViewEvent.
        item.RegisterViewEvent(eventName, luaFunction);
    }

    public static void SetTextKeyN(int wndHandle, string ctrlName, string key, string contentKey) {
        SetTextKey(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), key, contentKey);
    }

    /// <summary>
    /// Calls the same item.SetText as SetText below, passing contentKey where SetText passes
    /// literal content, so both entry points reach one method and differ only in what the caller
    /// supplies.
    /// </summary>
    public static void SetTextKey(int wndHandle, int ctrlHandle, string key, string contentKey) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.SetText(key, contentKey);
    }

    public static void SetTextN(int wndHandle, string ctrlName, String key, string content) {
        SetText(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), key, content);
    }

    /// <summary>
    ///     设置文本内容
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="key"></param>
    /// <param name="content"></param>
    public static void SetText(int wndHandle, int ctrlHandle, string key, string content) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.SetText(key, content);
    }

    public static void SetTextureN(int wndHandle, string ctrlName, string key, string textureKey,
        AssetResourceType resType) {
        SetTexture(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), key, textureKey, resType);
    }

    public static void SetTexture(int wndHandle, int ctrlHandle, string key, string textureKey,
        AssetResourceType resType) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.SetTexture(key, textureKey, resType);
    }

    /// <summary>
    /// atlasName defaults to null and is forwarded as-is, so Lua callers may omit it.
    /// </summary>
    public static void SetSpriteN(int wndHandle, String ctrlName, String key, String spriteName,
        String atlasName = null) {
        SetSprite(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), key, spriteName, atlasName);
    }

    /// <summary>
    ///     设置精灵图
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="key"></param>
    /// <param name="spriteName"></param>
    /// <param name="atlasesName"> 图集名称，c#调用 </param>
    public static void SetSprite(int wndHandle, int ctrlHandle, string key, string spriteName, String atlasesName = null) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.SetSprite(key, spriteName, atlasesName);
    }

    public static void SetButtionEnabledN(int wndHandle, string ctrlName, String key, bool enabled) {
        SetButtionEnabled(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), key, enabled);
    }

    public static void SetButtionEnabled(int wndHandle, int ctrlHandle, String key, bool enabled) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.SetButtionEnabled(key, enabled);
    }

    public static void RegisterButtonEventN(int wndHandle, string ctrlName, String key, LuaFunction luaFunction) {
        RegisterButtonEvent(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), key, luaFunction);
    }

    public static void RegisterButtonEvent(int wndHandle, int ctrlHandle, String key, LuaFunction luaFunction) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.RegisterButtonEvent(key, luaFunction);
    }

    public static void SwitchSelectedN(int wndHandle, String ctrlName) {
        SwitchSelected(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }

    /// <summary>
    /// Toggling is left to item.SwitchSelected, whereas SetSelected below assigns IsSelected
    /// directly.
    /// </summary>
    public static void SwitchSelected(int wndHandle, int ctrlHandle) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.SwitchSelected();
    }

    public static void SetSelectedN(int wndHandle, string ctrlName, bool value) {
        SetSelected(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), value);
    }

    public static void SetSelected(int wndHandle, int ctrlHandle, bool value) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.IsSelected = value;
    }

    public static bool IsSelectedN(int wndHandle, String ctrlName) {
        return IsSelected(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }

    /// <summary>
    ///     item是否被选中
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    public static bool IsSelected(int wndHandle, int ctrlHandle) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            // An unknown item reports as not selected.
            return false;
        }
        return item.IsSelected;
    }

    public static void SetActiveN(int wndHandle, String ctrlName, String key, bool value) {
        SetActive(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), key, value);
    }

    /// <summary>
    ///     SetActive
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void SetActive(int wndHandle, int ctrlHandle, String key, bool value) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        item.SetActive(key, value);
    }

    public static int GetGameObjectHandleN(int wndHandle, string ctrlName, string goName) {
        return GetGameObjectHandle(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), goName);
    }

    /// <summary>
    /// Returns -1 when either the item or the named child object is missing. Otherwise the object
    /// is registered with the window, and the window's handle for it is returned, so Lua can
    /// address that GameObject by handle afterwards.
    /// </summary>
    public static int GetGameObjectHandle(int wndHandle, int ctrlHandle, string goName) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return -1;
        }

        GameObject go = item.GetGameObject(goName);
        if (go == null) {
            return -1;
        }

        var window = GameWindow.GetGameWindow(wndHandle);
        // The item is stamped with wndHandle on each successful call, so its WndHandle reflects
        // the window most recently used to fetch a child handle.
        item.WndHandle = wndHandle;
        return window.AddObject(go);
    }

    /// <summary>
    ///     设置像素对等
    /// </summary>
    public static void MakePixelPerfectN(int wndHandle, string ctrlName, string key) {
        MakePixelPerfect(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), key);
    }

    /// <summary>
    ///     设置像素对等
    /// </summary>
    public static void MakePixelPerfect(int wndHandle, int ctrlHandle, string key) {
        var item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, ctrlHandle);
        if (item == null) {
            return;
        }
        // The key is looked up as a UIWidget; a key that names a non-widget or nothing yields
        // null, and the call does nothing.
        var widget = item.GetTableValue<UIWidget>(key);
        if (widget != null) {
            widget.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 禁止DragScrollView拖动
    /// </summary>
    public static void DisableDragScrollView(int wndHandle, int ctrlHandle) {
        // Unlike the other methods here, this fetches the control's GameObject rather than a
        // ScrollViewItem, so it works on any control that carries a UIDragScrollView.
        var go = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (go == null) {
            return;
        }
        var dragScrollView = go.GetComponent<UIDragScrollView>();
        if (dragScrollView == null) {
            return;
        }
        // The component is only disabled, not removed, so setting enabled back to true would
        // restore dragging; no method in this class does that.
        dragScrollView.enabled = false;
    }
}
