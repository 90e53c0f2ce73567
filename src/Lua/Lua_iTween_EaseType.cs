/*
 * Registers the nested type iTween.EaseType with SLua through reflectClass.
 */
using System;
using SLua;

public class Lua_iTween_EaseType : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(iTween.EaseType));
	}
}
