/*
 * Registers the GKUICustomTreeNodeWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GKUICustomTreeNodeWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GKUICustomTreeNodeWrap));
	}
}
