/*
 * Lets Lua adjust UICamera's global raycast counters. Each method forwards directly to the static
 * UICamera method of the same name, with no window or control handle involved.
 */
using SLua;

[CustomLuaClass]
public class UICameraWrap {
    /// <summary>
    ///     使UICameraWrap raycasting选中项失效
    /// </summary>
    public static void IncRaycastDepressCount() {
        UICamera.IncRaycastDepressCount();
    }

    /// <summary>
    ///     恢复UICameraWrap raycasting选中项失效
    /// </summary>
    public static void DecRaycastDepressCount() {
        UICamera.DecRaycastDepressCount();
    }

    public static void IncRaycastForceEnableCount() {
        UICamera.IncRaycastForceEnableCount();
    }

    public static void DecRaycastForceEnableCount() {
        UICamera.DecRaycastForceEnableCount();
    }
}
