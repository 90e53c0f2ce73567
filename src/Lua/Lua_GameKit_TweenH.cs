/*
 * Registers GameKit.TweenH with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GameKit_TweenH : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GameKit.TweenH));
	}
}
