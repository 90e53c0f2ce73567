/*
 * Registers the GKUIScrollViewWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GKUIScrollViewWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GKUIScrollViewWrap));
	}
}
