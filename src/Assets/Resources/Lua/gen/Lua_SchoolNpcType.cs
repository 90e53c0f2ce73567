/*
 * Exposes SchoolNpcType to Lua as a table of four named integers, popping the table once filled.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;

public class Lua_SchoolNpcType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"SchoolNpcType");
		addMember(l,0,"NONE");
		addMember(l,1,"Character");
		addMember(l,2,"Texture");
		addMember(l,3,"Animation");
		LuaDLL.lua_pop(l, 1);
	}
}
