/*
 * Exposes SchoolObstacleType to Lua as a table of three named integers, then pops it.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;

public class Lua_SchoolObstacleType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"SchoolObstacleType");
		addMember(l,0,"NONE");
		addMember(l,1,"Rect");
		addMember(l,2,"Circle");
		LuaDLL.lua_pop(l, 1);
	}
}
