/*
 * Registers the ColliderWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_ColliderWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(ColliderWrap));
	}
}
