/*
 * Registers the UIWidgetContainer type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_UIWidgetContainer : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIWidgetContainer));
	}
}
