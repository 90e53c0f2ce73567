/*
 * Registers GameKit.TweenW with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GameKit_TweenW : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GameKit.TweenW));
	}
}
