/*
 * Registers the FontWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_FontWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(FontWrap));
	}
}
