/*
 * Registers RigidBody2D with SLua through reflectClass on the Lua state l.
 */
using System;
using SLua;

public class Lua_RigidBody2D : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(RigidBody2D));
	}
}
