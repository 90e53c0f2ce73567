/*
 * Registers the ActionChain type with a Lua state through reflectClass.
 */
using System;
using SLua;

public class Lua_ActionChain : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(ActionChain));
	}
}
