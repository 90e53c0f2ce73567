/*
 * Registers ScrollViewItemWrap with SLua through reflectClass on the Lua state l.
 */
using System;
using SLua;

public class Lua_ScrollViewItemWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(ScrollViewItemWrap));
	}
}
