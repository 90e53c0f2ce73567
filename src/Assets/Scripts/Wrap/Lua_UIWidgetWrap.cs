/*
 * Registers the UIWidgetWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_UIWidgetWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIWidgetWrap));
	}
}
