/*
 * Registers the GKUIScrollViewEndlessWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GKUIScrollViewEndlessWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GKUIScrollViewEndlessWrap));
	}
}
