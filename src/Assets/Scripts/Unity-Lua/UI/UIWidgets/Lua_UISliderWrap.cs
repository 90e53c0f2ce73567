/*
 * Binds UISliderWrap for Lua through SLua: reg adds the single CreateAsChild_s member and names
 * UIProgressBarWrap as the base type.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_UISliderWrap : LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l)
	{
		try
		{
			UISliderWrap o = new UISliderWrap();

			pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Reads an int, an int and a string from positions 1 to 3 and calls
	/// UISliderWrap.CreateAsChild. Its int result is returned as the one Lua value, and an
	/// exception becomes a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateAsChild_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			string p3;
			checkType(l, 3, out p3);
			int v = UISliderWrap.CreateAsChild(p1, p2, p3);
			pushValue(l, v);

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
		getTypeTable(l, "UISliderWrap");
		addMember(l, CreateAsChild_s);
		createTypeMetatable(l, constructor, typeof(UISliderWrap), typeof(UIProgressBarWrap));
	}
}
