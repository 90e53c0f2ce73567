/*
 * Registers NavigationButtonType with SLua through reflectClass on the Lua state l.
 */
using System;
using SLua;

public class Lua_NavigationButtonType : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(NavigationButtonType));
	}
}
