/*
 * Registers the AppMain type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_AppMain : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(AppMain));
	}
}
