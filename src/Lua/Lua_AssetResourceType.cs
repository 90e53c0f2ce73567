/*
 * Registers the AssetResourceType type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_AssetResourceType : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(AssetResourceType));
	}
}
