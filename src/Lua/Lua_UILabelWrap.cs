/*
 * Registers UILabelWrap with SLua through reflectClass on the Lua state l.
 */
using System;
using SLua;

public class Lua_UILabelWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(UILabelWrap));
	}
}
