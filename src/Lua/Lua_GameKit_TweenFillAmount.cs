/*
 * Registers GameKit.TweenFillAmount with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GameKit_TweenFillAmount : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GameKit.TweenFillAmount));
	}
}
