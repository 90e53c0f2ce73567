/*
 * Registers UIButtonWrap with SLua through reflectClass on the Lua state l.
 */
using System;
using SLua;

public class Lua_UIButtonWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(UIButtonWrap));
	}
}
