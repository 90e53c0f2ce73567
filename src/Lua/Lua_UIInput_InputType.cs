/*
 * Registers the nested type UIInput.InputType with SLua through reflectClass.
 */
using System;
using SLua;

public class Lua_UIInput_InputType : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(UIInput.InputType));
	}
}
