/*
 * Registers BasicTipWindowType, BootStringTable, BasicTipWindowWrap and GameLocalizationWrap with
 * Lua, each by its own class calling reflectClass.
 */
using System;
using SLua;

/// <summary>
/// Each wrapper adds nothing beyond the reflected members of its type.
/// </summary>
public class Lua_BasicTipWindowType : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(BasicTipWindowType));
	}
}

public class Lua_BootStringTable : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(BootStringTable));
	}
}

public class Lua_BasicTipWindowWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(BasicTipWindowWrap));
	}
}

public class Lua_GameLocalizationWrap : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(GameLocalizationWrap));
	}
}
