/*
 * Lets Lua control a scroll view through static calls that take integer window and control
 * handles. The N forms first turn a control name into a handle with
 * GameWindowWrap.GetControlByKey. Each call finds the GKUIScrollView, either with
 * GameWindow.GetWindowControl or by fetching the GameObject and then its component. It stops early
 * when any link is missing, returning nothing, 0, -1, false or null. Items reach Lua only as
 * handles. Methods that return an item register its GameObject with the window through AddObject.
 * Methods that drop items call RemoveObject before the scroll view clears them or before they are
 * destroyed.
 */
using System.Collections.Generic;

using UnityEngine;
using GameKit;
using SLua;

/// <summary>
/// NGUI的ScrollView的UI封装
/// 
/// 1. 因为Lua中只有function，delegate和LambdaExpression处理的不好，这里有很多直接把函数封装
/// 2. Wrap调用只是简单的中间层加一个对象转换，逻辑不会在该层实现。
/// 
/// </summary>
[CustomLuaClass]
public class GKUIScrollViewWrap
{
    /// <summary>
    /// 初始化ScrollView
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName">ScrollView的名称</param>
    /// <param name="items">ScrollItem的值</param>
    /// <param name="space">行距</param>
    public static void InitializeN(int wndHandle, string ctrlName, LuaTable items, int space)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        Initialize(wndHandle, ctrlHandle, items, space);
    }

    /// <summary>
    /// 初始化ScrollView
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle">ScrollView的Hanle名称</param>
    /// <param name="items">ScrollItem的值</param>
    /// <param name="space">行距</param>
    public static void Initialize(int wndHandle, int ctrlHandle, LuaTable items, int space)
    {
        // Each lookup below returns early, so a stale window or control handle leaves the scroll
        // view unchanged.
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return;
        }

        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return;
        }

        GKUIScrollView scrollView = ctrl.GetComponent<GKUIScrollView>();
        if (scrollView == null)
        {
            return;
        }

        // Table entries that fail any check are skipped rather than aborting the call, so the list
        // handed to the scroll view can be shorter than the Lua table.
        List<ScrollViewItem> itemList = new List<ScrollViewItem>();

        foreach (var value in items)
        {
            if (value.value == null)
            {
                continue;
            }

            // Each value is read as an object handle by parsing its string form. For example, a
            // Lua number 7 gives "7" and then handle 7. A value that is not an integer string
            // makes int.Parse throw.
            GameObject item = GameWindow.GetObject(int.Parse(value.value.ToString()));
            if (item != null)
            {
                ScrollViewItem uiScrollViewItem = item.GetComponent<ScrollViewItem>();
                if (uiScrollViewItem != null)
                {
                    itemList.Add(uiScrollViewItem);
                }
            }
            
        }

        // space is passed through unchanged and sets the spacing between items.
        scrollView.Initialize(itemList, space);
    }


    /// <summary>
    /// 创建条目
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public static int CreateScrollViewItemN(int wndHandle, string ctrlName, int itemId)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        return CreateScrollViewItem(wndHandle, ctrlHandle, itemId);
    }

    /// <summary>
    /// 创建条目
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public static int CreateScrollViewItem(int wndHandle, int ctrlHandle, int itemId)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            // Failures in this method return 0, while the getters further down return -1. Lua
            // callers of CreateScrollViewItem must test for 0.
            return 0;
        }

        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return 0;
        }

        GKUIScrollView scrollView = ctrl.GetComponent<GKUIScrollView>();
        if (scrollView == null)
        {
            return 0;
        }

        ScrollViewItem item = scrollView.CreateScrollViewItem(itemId);
        // The new item's GameObject is registered with the window so that Lua gets a handle it can
        // pass back later. For example, it can go into a table for Initialize or into MakeCenter.
        return wnd.AddObject(item.gameObject);
    }


    /// <summary>
    /// 获取ScrollViewPanel
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <returns></returns>
    public static int GetUIScrollViewN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        return GetUIScrollView(wndHandle, ctrlHandle);
    }

    /// <summary>
    /// 获取ScrollViewPanel
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <returns></returns>
    public static int GetUIScrollView(int wndHandle, int ctrlHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return -1;
        }

        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return -1;
        }

        GKUIScrollView scrollView = ctrl.GetComponent<GKUIScrollView>();
        if (scrollView == null)
        {
            return -1;
        }

        // The handle returned refers to the panel GameObject of the inner scroll view, not to the
        // GKUIScrollView's own object.
        return wnd.AddObject(scrollView.ScrollView.panel.gameObject);
    }

    /// <summary>
    /// 清楚列表
    /// </summary>
    public static void ClearN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        Clear(wndHandle, ctrlHandle);
    }

    public static void Clear(int wndHandle, int ctrlHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return;
        }

        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return;
        }

        GKUIScrollView scrollView = ctrl.GetComponent<GKUIScrollView>();
        if (scrollView == null)
        {
            return;
        }

        // With no item list there is nothing to unregister, and the call returns without calling
        // scrollView.Clear.
        List<ScrollViewItem> items = scrollView.Items;
        if (items == null)
        {
            return;
        }

        // Handles are removed from the window while the item list still names the items. This
        // happens before scrollView.Clear runs below.
        foreach (ScrollViewItem item in items)
        {
            wnd.RemoveObject(item.gameObject);
        }

        // Runs only after every item's GameObject has been removed from the window.
        scrollView.Clear();
    }


    /// <summary>
    /// 下一页
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="ctrlHandle">结果</param>
    public static void PagingNext(int wndHandle, int ctrlHandle)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        // Paging is done entirely by the scroll view. HasNextPage can be checked first to know
        // whether a move is possible.
        scrollView.PagingNext();
    }

    /// <summary>
    /// 上一页
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="ctrlHandle">结果</param>
    public static void PagingPrevious(int wndHandle, int ctrlHandle)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        // Paging is done by the scroll view. HasPreviousPage reports whether an earlier page
        // exists.
        scrollView.PagingPrevious();
    }

    /// <summary>
    /// 是否有下一页
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="ctrlHandle">结果</param>
    /// <returns></returns>
    public static bool HasNextPage(int wndHandle, int ctrlHandle)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            // A missing scroll view is reported as having no page, so Lua paging loops stop rather
            // than fail.
            return false;
        }

        return scrollView.HasNextPage();
    }

    /// <summary>
    /// 是否有上一页
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="ctrlHandle">结果</param>
    /// <returns>是否存在</returns>
    public static bool HasPreviousPage(int wndHandle, int ctrlHandle)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return false;
        }

        return scrollView.HasPreviousPage();
    }

    /// <summary>
    /// 获取下一项
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="ctrlHandle">结果</param>
    /// <returns></returns>
    public static int GetNextItem(int wndHandle, int ctrlHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return -1;
        }




        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return -1;
        }

        GKUIScrollView scrollView = ctrl.GetComponent<GKUIScrollView>();
        if (scrollView == null)
        {
            return -1;
        }

        // A null item means there is no next item, which Lua receives as -1, the same as a bad
        // handle.
        ScrollViewItem item = scrollView.GetNextItem();
        if (item == null)
        {
            return -1;
        }
        // Registers the item so Lua receives a handle for it.
        return wnd.AddObject(item.gameObject);
    }

    /// <summary>
    /// 获取当前居中的项
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="ctrlHandle">结果</param>
    /// <returns></returns>
    public static int GetCurrentItem(int wndHandle, int ctrlHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return -1;
        }


        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return -1;
        }

        GKUIScrollView scrollView = ctrl.GetComponent<GKUIScrollView>();
        if (scrollView == null)
        {
            return -1;
        }

        // The item read here is whichever one the scroll view currently has centred. There may be
        // none, for example before anything is centred.
        ScrollViewItem item = scrollView.CurrentCenterItem;
        if (item == null)
        {
            return -1;
        }
        return wnd.AddObject(item.gameObject);
    }

    /// <summary>
    /// 获取上一项
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="ctrlHandle">结果</param>
    /// <returns></returns>
    public static int GetPreviousItem(int wndHandle, int ctrlHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return -1;
        }


        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return -1;
        }

        GKUIScrollView scrollView = ctrl.GetComponent<GKUIScrollView>();
        if (scrollView == null)
        {
            return -1;
        }

        ScrollViewItem item = scrollView.GetPreviousItem();
        if (item == null)
        {
            return -1;
        }
        return wnd.AddObject(item.gameObject);
    }

    /// <summary>
    /// 焦点到某一项
    /// </summary>
    /// <param name="wndHandle">窗口句柄</param>
    /// <param name="ctrlHandle">结果</param>
    /// <param name="handle">句柄</param>
    public static void MakeCenter(int wndHandle, int ctrlHandle, int handle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return;
        }


        GameObject ctrl = GameWindow.GetObject(ctrlHandle);
        if (ctrl == null)
        {
            return;
        }

        // handle must refer to a GameObject that has a ScrollViewItem, such as one returned by
        // CreateScrollViewItem or the item getters above.
        GameObject itemObj = GameWindow.GetObject(handle);
        if (itemObj == null)
        {
            return;
        }

        GKUIScrollView scrollView = ctrl.GetComponent<GKUIScrollView>();
        if (scrollView == null)
        {
            return;
        }

        ScrollViewItem item = itemObj.GetComponent<ScrollViewItem>();
        if (item == null)
        {
            return;
        }

        // Runs only when the control, the item object and both components were all found.
        scrollView.MakeCenter(item);
    }

    /// <summary>
    /// 获取选中项数据
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <returns></returns>
    public static LuaTable GetSelectedDataN(int wndHandle, string ctrlName) 
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        return GetSelectedData(wndHandle, ctrlHandle);
    }

    /// <summary>
    /// 获取选中项数据
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <returns></returns>
    public static LuaTable GetSelectedData(int wndHandle, int ctrlHandle)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return null;
        }
        // The table comes straight from the scroll view. null is returned only when the scroll
        // view is missing here.
        return scrollView.GetSelectedData();
    }

    /// <summary>
    /// 注册事件回调
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="luaFunction"></param>
    public static void SetOnCenterCallbackN(int wndHandle, string ctrlName, LuaFunction luaFunction)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetOnCenterCallback(wndHandle, ctrlHandle, luaFunction);
    }

    /// <summary>
    /// 注册事件回调
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    public static void SetOnCenterCallback(int wndHandle, int ctrlHandle, LuaFunction luaFunction)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        // Passes the Lua function to the scroll view, which decides when to call it.
        scrollView.SetOnCenterCallback(luaFunction);
    }

    /// <summary>
    /// 对ScrollView平滑调用重新排序
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    public static void RepositionN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        Reposition(wndHandle, ctrlHandle);
    }

    /// <summary>
    /// 对ScrollView平滑调用重新排序
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    public static void Reposition(int wndHandle, int ctrlHandle)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        // Always passes true, so callers of this wrapper always get the smooth repositioning.
        scrollView.Reposition(true);
    }

    /// <summary>
    /// 重新调用排序，index为item的itemId
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    public static void ResetPositionN(int wndHandle, string ctrlName, LuaTable table)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        ResetPosition(wndHandle, ctrlHandle, table);
    }

    /// <summary>
    /// 重新调用排序，index为item的itemId
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    public static void ResetPosition(int wndHandle, int ctrlHandle, LuaTable table)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView != null)
        {
            // table is passed to the scroll view to set the new order of items by itemId.
            scrollView.ResetPosition(table);
        }

        // The table is disposed whether or not the scroll view was found. This releases the C#
        // reference to the Lua table, so it must not be used from C# after this call.
        table.Dispose();
    }

    /// <summary>
    /// 重新调用排序，index为item的itemId，带滚动动画
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    public static void ResetPositionAnimateN(int wndHandle, string ctrlName, LuaTable table)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        ResetPositionAnimate(wndHandle, ctrlHandle, table);
    }

    public static void ResetPositionAnimate(int wndHandle, int ctrlHandle, LuaTable table)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView != null)
        {
            scrollView.ResetPositionAnimate(table);
        }

        // Disposed on every path, as in ResetPosition.
        table.Dispose();
    }

    /// <summary>
    /// 重新调用排序，带滚动动画
    /// 注意：位置如果发生变化（增加，删除，插入），重新排序时会重置到之前位置
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    public static void ResetPositionToOldN(int wndHandle, string ctrlName, LuaTable table)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        ResetPositionToOld(wndHandle, ctrlHandle, table);
    }

    public static void ResetPositionToOld(int wndHandle, int ctrlHandle, LuaTable table)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView != null)
        {
            // The comment on ResetPositionToOldN applies: if items were added, removed or
            // inserted, the view returns to its earlier position.
            scrollView.ResetPositionToOld(table);
        }

        // Disposed on every path, as in ResetPosition.
        table.Dispose();
    }

    /// <summary>
    /// 取消所有选中项
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    public static void CancelAllSelectedN(int wndHandle, string ctrlName) 
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        CancelAllSelected(wndHandle, ctrlHandle);
    }

    /// <summary>
    /// 取消所有选中项
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    public static void CancelAllSelected(int wndHandle, int ctrlHandle)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        foreach (ScrollViewItem item in scrollView.Items)
        {
            // Only each item's IsSelected flag is cleared. Nothing is removed or repositioned.
            item.IsSelected = false;
        }
    }

    /// <summary>
    /// 相对移动
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="relative"></param>
    public static void MoveRelative(int wndHandle, int ctrlHandle, Vector3 relative)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }
        scrollView.MoveRelative(relative);
    }

    public static void MoveRelativeScalar(int wndHandle, int ctrlHandle, float x, float y, float z)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        // The Vector3 is built here so that Lua can pass three plain numbers.
        scrollView.MoveRelative(new Vector3(x, y, z));
    }

    /// <summary>
    /// 绝对移动
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="absolute"></param>
    public static void MoveAbsolute(int wndHandle, int ctrlHandle, Vector3 absolute)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }
        scrollView.MoveAbsolute(absolute);
    }

    public static void MoveAbsoluteScalar(int wndHandle, int ctrlHandle, float x, float y, float z)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }
        // Same as MoveAbsolute but takes three plain numbers. For example (0, 100, 0) is passed on
        // as a Vector3 with y = 100.
        scrollView.MoveAbsolute(new Vector3(x, y, z));
    }

    /// <summary>
    /// 滚动条滚动
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="delta"></param>
    public static void Scroll(int wndHandle, int ctrlHandle, float delta)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }
        // delta is passed through unchanged; its sign sets the scroll direction inside the scroll
        // view.
        scrollView.Scroll(delta);
    }

    /// <summary>
    /// 移除条目
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="itemId"></param>
    public static void RemoveItemN(int wndHandle, string ctrlName, int itemId)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        RemoveItem(wndHandle, ctrlHandle, itemId);
    }

    /// <summary>
    /// 移除条目
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="itemId"></param>
    public static void RemoveItem(int wndHandle, int ctrlHandle, int itemId)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        // The scroll view returns the item it dropped, or null when no item has this itemId. In
        // the null case nothing else is done.
        ScrollViewItem removeItem = scrollView.RemoveItem(itemId);
        if (removeItem != null)
        {
            GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
            wnd.RemoveObject(removeItem.gameObject);

            // The handle is unregistered before the object is destroyed, and Unity destroys it at
            // the end of the frame. Any handle Lua still holds for this item stops resolving once
            // it is unregistered.
            GameObject.Destroy(removeItem.gameObject);
        }
    }

    /// <summary>
    /// 移除项列表
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    /// <param name="table"></param>
    public static void RemoveItemListN(int wndHandle, string ctrlName, LuaTable table)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        RemoveItemList(wndHandle, ctrlHandle, table);
    }

    /// <summary>
    /// 移除项列表
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="table"></param>
    public static void RemoveItemList(int wndHandle, int ctrlHandle, LuaTable table)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        List<int> removeIdList = new List<int>();
        foreach (var v in table)
        {
            // The concatenation turns each value into a string before parsing, so 3 becomes "3"
            // and then 3. All ids are parsed before anything is removed, so a bad entry throws and
            // leaves the list untouched.
            removeIdList.Add(int.Parse(string.Empty + v.value));
        }

        // Only the items the scroll view actually removed come back. Ids with no matching item are
        // simply absent from this list.
        List<ScrollViewItem> removedItemList = scrollView.RemoveItemList(removeIdList);
        if (removedItemList != null)
        {
            GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
            foreach (ScrollViewItem removeItem in removedItemList)
            {
                wnd.RemoveObject(removeItem.gameObject);

                // Each removed item is unregistered and then destroyed, in the same way as
                // RemoveItem.
                GameObject.Destroy(removeItem.gameObject);
            }
        }
    }

    /// <summary>
    /// 刷新所有条目数据
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlName"></param>
    public static void RefreshAllItemN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        RefreshAllItem(wndHandle, ctrlHandle);
    }

    /// <summary>
    /// 刷新所有条目数据
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    public static void RefreshAllItem(int wndHandle, int ctrlHandle)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        foreach (ScrollViewItem item in scrollView.Items)
        {
            // Calls Refresh on every item that Items currently lists.
            item.Refresh();
        }
    }
    

    /// <summary>
    /// 刷新条目
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="itemHandle"></param>
    public static void RefreshItem(int wndHandle, int itemHandle)
    {
        // itemHandle refers to the item's own control, so the component fetched is ScrollViewItem
        // rather than GKUIScrollView.
        ScrollViewItem item = GameWindow.GetWindowControl<ScrollViewItem>(wndHandle, itemHandle);
        if (item == null)
        {
            return;
        }
        item.Refresh();
    }

    public static void SetCenterIndexRange(int wndHandle, int itemHandle, int min, int max)
    {
        // Despite its name, itemHandle here must be the handle of the scroll view control itself.
        GKUIScrollView itemScroll = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, itemHandle);
        if (itemScroll == null)
        {
            return;
        }

        UICenterOnChild centerOnChild = itemScroll.ExScrollView.getCenterOnChild();
        if (centerOnChild == null)
        {
            return;
        }

        // The bounds are written to the UICenterOnChild returned by getCenterOnChild as given. min
        // is not checked against max.
        centerOnChild.minIndex = min;
        centerOnChild.maxIndex = max;
    }

    public static int GetScrollViewItemControl(int wndHandle, int ctrlHandle, int itemId)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return -1;
        }

        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);

        System.Collections.Generic.List<ScrollViewItem> items = scrollView.Items;
        int idx = 0;
        // This is a linear search through Items in list order. If several items share an itemId,
        // only the first one found is returned.
        for (; idx < items.Count; ++idx)
        {
            if (items[idx].ItemId == itemId)
            {
                // Each call registers the GameObject with the window again through AddObject and
                // returns the handle it gives.
                return wnd.AddObject(items[idx].gameObject);
            }
        }

        // -1 means no item has this itemId.
        return -1;
    }
}
