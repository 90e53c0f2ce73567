/*
 * Adds Lua hooks for an endless scroll view on top of the inherited scroll view wrapper. Each
 * method first finds the GKUIScrollView for the handles and downcasts its ExScrollView to
 * EX_ScrollViewEndless. It then reaches the UIWrapContent inside, and any null along that chain
 * makes the call do nothing. The init callback sends item setup to Lua. The min and max setters
 * change the index bounds on the wrap content and then call UnableOverRangeItems straight away.
 */
using UnityEngine;
using GameKit;
using SLua;

/// <summary>
/// NGUI的ScrollView-无限滚动的UI封装
/// 
/// 1. 因为Lua中只有function，delegate和LambdaExpression处理的不好，这里有很多直接把函数封装
/// 2. Wrap调用只是简单的中间层加一个对象转换，逻辑不会在该层实现。
/// 
/// </summary>
[CustomLuaClass]
public class GKUIScrollViewEndlessWrap : GKUIScrollViewWrap
{
    /// <summary>
    /// 设置设置完成Item初始化回调事件
    /// </summary>
    /// <param name="luaFunction"></param>
    public static void SetInitializeItemCallback(int wndHandle, int ctrlHandle, LuaFunction luaFunction)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        // The as-cast yields null when the scroll view's extension is not the endless kind, so
        // these methods do nothing on ordinary scroll views.
        EX_ScrollViewEndless scrollViewEndless = scrollView.ExScrollView as EX_ScrollViewEndless;
        if (scrollViewEndless != null)
        {
            UIWrapContent warpContent = scrollViewEndless.WrapContent;

            if (warpContent != null)
            {
                // The lambda drops the GameObject argument and passes only itemIndex and realIndex
                // to Lua, so Lua must map the index to its own data. Assigning with = replaces any
                // handler already set, and the closure keeps luaFunction alive as long as the wrap
                // content holds it.
                warpContent.onInitializeItem = (go, itemIndex, realIndex) => {

                    luaFunction.call(itemIndex, realIndex);
                };
            }
        }

    }

    /// <summary>
    /// 设置最大索引值
    /// </summary>
    /// <param name="maxIndex"></param>
    public static void SetMaxIndex(int wndHandle, int ctrlHandle, int maxIndex)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        EX_ScrollViewEndless scrollViewEndless = scrollView.ExScrollView as EX_ScrollViewEndless;
        if (scrollViewEndless != null)
        {
            UIWrapContent warpContent = scrollViewEndless.WrapContent;

            if (warpContent != null)
            {
                // The bound is written as given, with no check against minIndex.
                warpContent.maxIndex = maxIndex;

                // UnableOverRangeItems is called right after each bound change, so the new bound
                // is applied now rather than only when the content next wraps.
                warpContent.UnableOverRangeItems();
            }
        }
    }

    /// <summary>
    /// 设置最小索引值
    /// </summary>
    /// <param name="minIndex"></param>
    public static void SetMinIndex(int wndHandle, int ctrlHandle, int minIndex)
    {
        GKUIScrollView scrollView = GameWindow.GetWindowControl<GKUIScrollView>(wndHandle, ctrlHandle);
        if (scrollView == null)
        {
            return;
        }

        EX_ScrollViewEndless scrollViewEndless = scrollView.ExScrollView as EX_ScrollViewEndless;
        if (scrollViewEndless != null)
        {
            UIWrapContent warpContent = scrollViewEndless.WrapContent;

            if (warpContent != null)
            {
                warpContent.minIndex = minIndex;

                warpContent.UnableOverRangeItems();
            }
        }
    }

}
