/*
 * Registers NGUI types with Lua: EventDelegate, NGUITools, UICamera, UIButton and UILabel, plus
 * the nested enums UIButtonColor.State, NGUIText.Alignment and SymbolStyle, UIWidget.Pivot, and
 * UILabel's Effect, Overflow and Crispness. Each wrapper class only passes its type to
 * reflectClass.
 */
using System;
using SLua;

public class Lua_EventDelegate : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(EventDelegate));
	}
}

public class Lua_NGUITools : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(NGUITools));
	}
}

public class Lua_UICamera : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UICamera));
	}
}

public class Lua_UIButton : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIButton));
	}
}

public class Lua_UILabel : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UILabel));
	}
}

/// <summary>
/// Nested types get a wrapper named Outer_Inner and are passed by their C# nested name.
/// </summary>
public class Lua_UIButtonColor_State : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIButtonColor.State));
	}
}

public class Lua_NGUIText_Alignment : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(NGUIText.Alignment));
	}
}

public class Lua_NGUIText_SymbolStyle : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(NGUIText.SymbolStyle));
	}
}

public class Lua_UIWidget_Pivot : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UIWidget.Pivot));
	}
}

public class Lua_UILabel_Effect : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UILabel.Effect));
	}
}

public class Lua_UILabel_Overflow : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UILabel.Overflow));
	}
}

public class Lua_UILabel_Crispness : LuaObject
{
	static public void reg(IntPtr l)
	{
		reflectClass(l, typeof(UILabel.Crispness));
	}
}
