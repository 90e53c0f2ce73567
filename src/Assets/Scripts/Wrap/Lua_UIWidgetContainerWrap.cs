/*
 * Registers the UIWidgetContainerWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_UIWidgetContainerWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIWidgetContainerWrap));
	}
}
