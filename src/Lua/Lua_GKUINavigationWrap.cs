/*
 * Registers the GKUINavigationWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GKUINavigationWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GKUINavigationWrap));
	}
}
