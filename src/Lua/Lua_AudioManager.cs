/*
 * Registers AudioManager and AudioLayerType with Lua, one wrapper class each, through
 * reflectClass.
 */
using System;
using SLua;

public class Lua_AudioManager : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(AudioManager));
	}
}

public class Lua_AudioLayerType : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(AudioLayerType));
	}
}
