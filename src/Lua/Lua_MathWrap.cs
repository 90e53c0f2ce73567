/*
 * Registers the MathWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_MathWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(MathWrap));
	}
}
