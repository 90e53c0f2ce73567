/*
 * Registers SchoolBgLayer in Lua as a table of four named integer values, then pops it.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;

public class Lua_SchoolBgLayer : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"SchoolBgLayer");
		addMember(l,0,"Front");
		addMember(l,1,"Middle");
		addMember(l,2,"Back");
		addMember(l,5,"Foregound");
		LuaDLL.lua_pop(l, 1);
	}
}
