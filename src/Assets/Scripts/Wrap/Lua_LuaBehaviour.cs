/*
 * Registers the LuaBehaviour type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_LuaBehaviour : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(LuaBehaviour));
	}
}
