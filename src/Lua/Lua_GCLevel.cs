/*
 * Registers the GCLevel type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GCLevel : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GCLevel));
	}
}
