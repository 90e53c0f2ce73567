/*
 * Registers the GKUICustomTreeWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GKUICustomTreeWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GKUICustomTreeWrap));
	}
}
