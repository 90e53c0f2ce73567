/*
 * Registers the UICameraWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_UICameraWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UICameraWrap));
	}
}
