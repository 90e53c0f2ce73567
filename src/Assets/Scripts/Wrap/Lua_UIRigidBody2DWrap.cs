/*
 * Registers the UIRigidBody2DWrap type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_UIRigidBody2DWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIRigidBody2DWrap));
	}
}
