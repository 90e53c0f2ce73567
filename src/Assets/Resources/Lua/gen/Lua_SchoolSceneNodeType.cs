/*
 * Exposes SchoolSceneNodeType to Lua as a table holding only values 1 and 2, then pops it.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;

public class Lua_SchoolSceneNodeType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"SchoolSceneNodeType");
		addMember(l,1,"Character");
		addMember(l,2,"NPC");
		LuaDLL.lua_pop(l, 1);
	}
}
