/*
 * Registers the GKUIMovieWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GKUIMovieWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(GKUIMovieWrap));
	}
}
