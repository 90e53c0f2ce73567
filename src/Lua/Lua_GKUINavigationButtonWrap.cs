/*
 * Registers the GKUINavigationButtonWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GKUINavigationButtonWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GKUINavigationButtonWrap));
	}
}
