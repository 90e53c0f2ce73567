/*
 * Registers the GKTabManagerWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GKTabManagerWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GKTabManagerWrap));
	}
}
