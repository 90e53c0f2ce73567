/*
 * Registers the AssetManager type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_AssetManager : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(AssetManager));
	}
}
