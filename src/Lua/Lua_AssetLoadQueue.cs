/*
 * Registers the AssetLoadQueue type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_AssetLoadQueue : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(AssetLoadQueue));
	}
}
