/*
 * Registers the nested enum L2DHitArea.HitAreaType with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_L2DHitArea_HitAreaType : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(L2DHitArea.HitAreaType));
	}
}
