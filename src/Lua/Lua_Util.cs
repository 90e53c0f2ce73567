/*
 * Registers the static helper class Util with SLua through reflectClass.
 */
using System;
using SLua;

public class Lua_Util : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(Util));
	}
}
