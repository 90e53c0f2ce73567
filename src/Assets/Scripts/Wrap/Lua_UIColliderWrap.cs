/*
 * Registers the UIColliderWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_UIColliderWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIColliderWrap));
	}
}
