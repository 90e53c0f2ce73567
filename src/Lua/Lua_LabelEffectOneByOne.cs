/*
 * Registers the LabelEffectOneByOne type with Lua through reflectClass.
 */
using System;
using SLua;

public class Lua_LabelEffectOneByOne : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(LabelEffectOneByOne));
	}
}
