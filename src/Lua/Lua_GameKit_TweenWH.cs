/*
 * Registers GameKit.TweenWH with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GameKit_TweenWH : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GameKit.TweenWH));
	}
}
