using System;
using SLua;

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
