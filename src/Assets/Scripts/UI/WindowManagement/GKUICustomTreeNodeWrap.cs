/*
 * Lets Lua collapse or expand a custom tree node and remove a node from its tree, addressing the
 * node by window and control handle.
 */
using System.Runtime.CompilerServices;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class GKUICustomTreeNodeWrap
{
    public static void SetCollapsed(int wndHandle, int ctrlHandle, bool collapse, bool animated)
    {
        GKUICustomTreeNode ctrl = GameWindow.GetWindowControl<GKUICustomTreeNode>(wndHandle, ctrlHandle);
        if (null != ctrl)
        {
            ctrl.SetCollapsed(collapse, animated);
        }
    }

    public static void RemoveMyself(int wndHandle, int ctrlHandle, bool animate)
    {
        GameWindow wndComp = GameWindow.GetGameWindow(wndHandle);
        GKUICustomTreeNode node = GameWindow.GetWindowControl<GKUICustomTreeNode>(wndHandle, ctrlHandle);
        // A root node has no ParentNode, so it cannot be removed this way.
        if (null != wndComp && null != node && node.ParentNode != null)
        {
            // The handle is unregistered first, then the object is detached from the scene and
            // from its parent node, and only then destroyed.
            GameObject control = wndComp.RemoveObject(ctrlHandle);
            control.transform.parent = null;
            node.ParentNode.RemoveChildNode(node, animate);
            Util.DestroyGameObject(control);
        }
    }
}
