/*
 * Registers the Live2DAnimator type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_Live2DAnimator : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(Live2DAnimator));
	}
}
