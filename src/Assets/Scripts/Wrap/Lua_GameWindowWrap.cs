/*
 * Registers the GameWindowWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_GameWindowWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(GameWindowWrap));
	}
}
