/*
 * Lets Lua select a tab by button id on a window's GKTabManager, addressed either by control
 * handle or by control name; unknown controls are ignored.
 */
using System.Runtime.CompilerServices;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class GKTabManagerWrap
{
    public static void SelectN(int wndHandle, string ctrlName, int id)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        Select(wndHandle, ctrlHandle, id);
    }
    public static void Select(int wndHandle, int ctrlHandle, int id)
    {
        GKTabManager ctrlTabMgr = GameWindow.GetWindowControl<GKTabManager>(wndHandle, ctrlHandle);
        if (null != ctrlTabMgr)
        {
            ctrlTabMgr.SelectByButtonId(id);
        }
    }
}
