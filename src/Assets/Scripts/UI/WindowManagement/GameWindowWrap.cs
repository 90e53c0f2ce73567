using UnityEngine;
using GameKit;
using SLua;

/// <summary>
/// 窗口管理类
/// 
/// 1. 因为Lua中只有function，delegate和LambdaExpression处理的不好，这里有很多直接把函数封装
/// 2. Wrap调用只是简单的中间层加一个对象转换，逻辑不会在该层实现。
/// 
/// </summary>
[CustomLuaClass]
public class GameWindowWrap
{
    /// <summary>
    /// 异步显示窗口
    /// </summary>
    /// <param name="uiPathName">窗口配置表文件路径</param>
    /// <param name="prefabName">要加载的窗口Prefab名称</param>
    /// <param name="luaTable">Lua数据表</param>
    /// <param name="isModal">是否模态窗口</param>
    /// <returns>加载返回句柄，根据该句柄再获取GameWindow类对象</returns>
    public static int AsyncShowWindow(string uiPathName, string prefabName, LuaTable luaTable, bool isModal)
    {
        // Only the handle comes back; the window is fetched through it later.
        return GameWindow.AsyncShowWindow(uiPathName, prefabName, luaTable, isModal);
    }


    /// <summary>
    /// 克隆控件
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="templatHandle">模板句柄</param>
    /// <param name="parentHandle">父控件句柄</param>
    /// <returns></returns>
    public static int CloneWidget(int wndHandle, int templatHandle, int parentHandle)
    {
        // This overload always makes the clone active.
        return CloneWidget(wndHandle, templatHandle, parentHandle, true);
    }

    /// <summary>
    /// 从指定资源加载Prefab并克隆控件
    /// </summary>
    /// <param name="wndHanle"></param>
    /// <param name="parentHandle"></param>
    /// <param name="assetRef"></param>
    /// <param name="prefabName"></param>
    /// <returns></returns>
    public static int CloneWidgetFromPrefab(int wndHanle, int parentHandle, AssetReference assetRef, string prefabName)
    {
        // All clone calls return -1 when the window handle is not found.
        GameWindow wnd = GameWindow.GetGameWindow(wndHanle);
        if (wnd == null)
        {
            return -1;
        }

        return wnd.CloneWidget(parentHandle, assetRef, prefabName, true);
    }

    /// <summary>
    /// 从指定Prefab路径加载并克隆控件
    /// </summary>
    /// <param name="wndHanle"></param>
    /// <param name="parentHandle"></param>
    /// <param name="prefabPath"></param>
    /// <returns></returns>
    public static int CloneWidgetFromPrefab(int wndHanle, int parentHandle, string prefabPath)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHanle);
        if (wnd == null)
        {
            return -1;
        }

        // A prefab path that fails to load returns -1 before anything is cloned.
        AssetReference assetRef = AssetManager.LoadAssetBundle(prefabPath, AssetResourceType.GameObject);
        if (assetRef == null)
        {
            return -1;
        }

        return wnd.CloneWidget(parentHandle, assetRef, string.Empty, true);
    }

    /// <summary>
    /// 克隆控件
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="templatHandle">模板句柄</param>
    /// <param name="parentHandle">父控件句柄</param>
    /// <param name="active">是否激活</param>
    /// <returns></returns>
    public static int CloneWidget(int wndHandle, int templatHandle, int parentHandle, bool active)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return -1;
        }
        return wnd.CloneWidget(templatHandle, parentHandle, active);
    }
    


    /// <summary>
    /// 函数功能：隐藏当前窗口
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    public static void Hide(int wndHandle) 
    {
        // An unknown window handle is ignored without error; Show and Close do the same.
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return;
        }
        wnd.Hide();
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    public static void Show(int wndHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return;
        }
        wnd.Show();
    }

    /// <summary>
    /// 函数功能：关闭当前窗口
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <returns></returns>
    public static void Close(int wndHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return;
        }
        wnd.Close();
    }

    /// <summary>
    /// 设置显示层级
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="sortingOrder"></param>
    public static void SetSortingOrder(int wndHandle, int sortingOrder)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        // Nothing changes when either the window or its Panel is missing.
        if (wnd != null && wnd.Panel != null)
        {
            wnd.Panel.sortingOrder = sortingOrder;
        }
    }


    /// <summary>
    /// 函数功能：通过关键字获取控件Handle
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="key">控件关键字</param>
    /// <returns>控件句柄</returns>
    public static int GetControlByKey(int wndHandle, string key)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd != null)
        {
            return wnd.GetControlByKey(key);
        }
        return -1;
    }

    /// <summary>
    /// 函数功能：通过控件父子获取控件Handle
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="key">控件关键字</param>
    /// <param name="ctrlHandle">父节点句柄</param>
    /// <returns>控件句柄</returns>
    public static int GetControlChildByKey(int wndHandle, int ctrlHandle, string key)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd != null)
        {
            // Any handle below 1 (0 or negative) counts as no parent, and the key is searched in
            // the whole window.
            if (ctrlHandle < 1)
            {
                return wnd.GetControlByKey(key);
            }
            else
            {
                return wnd.GetControlChildByKey(ctrlHandle, key);
            }
        }
        return -1;
    }


    /// <summary>
    /// 获取ControlGameObject
    /// </summary>
    /// <param name="ctrlHandle"></param>
    /// <returns></returns>
    public static GameObject GetControlGameObject(int ctrlHandle)
    {
        // The control is looked up by its handle alone; no window handle is needed.
        return GameWindow.GetObject(ctrlHandle);
    }

    /// <summary>
    /// 获取资源引用
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="keyName"></param>
    /// <returns></returns>
    public static AssetReference GetAssetReference(int wndHandle, string keyName)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd != null)
        {
            return wnd.GetAssetReference(keyName);
        }
        // Lua gets nil when the window is unknown.
        return null;
    }

    /// <summary>
    /// 设置模态背景贴图
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="resRef"></param>
    /// <param name="resName"></param>
    public static void SetModalBackgroundTexture(int wndHandle, AssetReference resRef, string resName)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd != null)
        {
            wnd.SetModalBackgroundTexture(resRef, resName);
        }
    }

    /// <summary>
    /// 删除控件
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    public static void DestroyControl(int wndHandle, int ctrlHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return;
        }

        // The object is taken out of the window first, so its handle no longer resolves. A handle
        // that is not found returns null and nothing is destroyed.
        GameObject obj = wnd.RemoveObject(ctrlHandle);
        if (obj == null)
        {
            return;
        }

        // Object.Destroy takes effect at the end of the frame, so the object can still be reached
        // until then.
        GameObject.Destroy(obj);
    }

    public static void RegisterTestInput(int wndHandle, KeyCode code, bool isDown, LuaFunction func)
    {
    }
}
