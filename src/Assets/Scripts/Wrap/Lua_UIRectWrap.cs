/*
 * Registers the UIRectWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_UIRectWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIRectWrap));
	}
}
