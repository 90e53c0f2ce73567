/*
 * Registers UISlider with Lua through SLua: the constructor pushes a new UISlider, and reg creates
 * its type table with UIProgressBar as the base and adds no members of its own.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_UISlider : LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l)
	{
		try
		{
			UISlider o = new UISlider();
			pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l)
	{
		getTypeTable(l, "UISlider");
		createTypeMetatable(l, constructor, typeof(UISlider), typeof(UIProgressBar));
	}
}
