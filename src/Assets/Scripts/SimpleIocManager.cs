/*
 * Forwards C# events to a Lua function, looked up on first use as the "DispatcherEvent4C" field of
 * the global Lua table "simpleIocManager" and cached after that.
 */
using UnityEngine;
using System;
using SLua;

public class SimpleIocManager
{
    private static LuaFunction S_LuaDispatcher
    {
        get
        {
            if (null == _S_LuaDispatcher)
            {
                LuaTable lt = AppMain.LuaServer.luaState.getTable("simpleIocManager");
                _S_LuaDispatcher = (LuaFunction)lt["DispatcherEvent4C"];
            }
            return _S_LuaDispatcher;
        }
    }

    static LuaFunction _S_LuaDispatcher;

    public static void DispatcherEvent(string evt, params object[] list)
    {
        if (null == list)
        {
            S_LuaDispatcher.call(evt);
        }
        else
        {
            // The event name goes first, then the arguments: ("hit", 3, "a") becomes call("hit",
            // 3, "a").
            object[] strList = new object[1 + list.Length];
            strList[0] = evt;
            Array.Copy(list, 0, strList, 1, list.Length);
            S_LuaDispatcher.call(strList);
        }
    }
}
