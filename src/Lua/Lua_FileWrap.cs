/*
 * Registers the FileWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_FileWrap : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(FileWrap));
	}
}
