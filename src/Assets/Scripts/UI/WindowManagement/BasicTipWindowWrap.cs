/*
 * Lets Lua open a basic tip dialog, wrapping the optional Lua OK and cancel functions in C#
 * callbacks that skip a null function.
 */
using System.Runtime.CompilerServices;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class BasicTipWindowWrap
{
    public static void Show(BasicTipWindowType windowType, string content, string title, string okLabel, string cancelLabel, LuaFunction okFunc, LuaFunction cancelFunc)
    {
        BasicTipWindow.ShowDialog(windowType, content, title, okLabel, cancelLabel, () => { if (null != okFunc) { okFunc.call(); } }, () => { if (null != cancelFunc) { cancelFunc.call(); } });
    }
}
