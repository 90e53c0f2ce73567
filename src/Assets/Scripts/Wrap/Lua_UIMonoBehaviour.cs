/*
 * Registers the UIMonoBehaviour type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_UIMonoBehaviour : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIMonoBehaviour));
	}
}
