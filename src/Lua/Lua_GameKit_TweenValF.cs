/*
 * Registers GameKit.TweenValF with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GameKit_TweenValF : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GameKit.TweenValF));
	}
}
