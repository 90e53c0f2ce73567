/*
 * Lets Lua rebuild a custom tree view and obtain a handle for its root node; missing windows or
 * controls make the calls do nothing or return -1.
 */
using System.Runtime.CompilerServices;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class GKUICustomTreeWrap
{
    public static void RebuildTree(int wndHandle, int ctrlHandle)
    {
        GKUICustomTree treeView = GameWindow.GetWindowControl<GKUICustomTree>(wndHandle, ctrlHandle);
        if (null != treeView)
        {
            treeView.RebuildTree();
        }
    }

    public static int GetRootNode(int wndHandle, int ctrlHandle)
    {
        GameWindow wndComp = GameWindow.GetGameWindow(wndHandle);
        if (null == wndComp)
        {
            return -1;
        }
        GKUICustomTree treeView = GameWindow.GetWindowControl<GKUICustomTree>(wndHandle, ctrlHandle);
        if (null == treeView)
        {
            return -1;
        }
        // Registers the root node's GameObject in the shared handle maps; repeated calls return
        // the same handle because AddObject reuses existing ones.
        return wndComp.AddObject(treeView.RootNode.gameObject);
    }
}
