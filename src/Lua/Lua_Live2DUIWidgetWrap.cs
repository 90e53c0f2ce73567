/*
 * Exposes six static Live2DUIWidgetWrap helpers to Lua. None of them reads a self object, so each
 * takes its arguments from slot 1 onward and forwards them unchanged to the method of the same
 * root name. Only CreateAsChild_s pushes a result; the other five return 0. reg links the type to
 * UIWidgetWrap as its parent.
 */
using System;
using SLua;

public class Lua_Live2DUIWidgetWrap : LuaObject
{

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CreateAsChild_s(IntPtr l)
	{
		try
		{
			System.Int32 a1;
			// Both integers are read into System.Int32 from slots 1 and 2, and the string from
			// slot 3; what they identify is decided inside Live2DUIWidgetWrap.
			checkType(l, 1, out a1);
			System.Int32 a2;
			checkType(l, 2, out a2);
			System.String a3;
			checkType(l, 3, out a3);
			var ret = Live2DUIWidgetWrap.CreateAsChild(a1, a2, a3);
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Clear_s(IntPtr l)
	{
		try
		{
			System.Int32 a1;
			checkType(l, 1, out a1);
			System.Int32 a2;
			checkType(l, 2, out a2);
			Live2DUIWidgetWrap.Clear(a1, a2);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddAvatarN_s(IntPtr l)
	{
		try
		{
			// AddAvatarN_s differs from AddAvatar_s only in slot 2, which holds a string here and
			// an integer there; slot 3 must hold a Live2DAvatar userdata, such as one made by
			// calling Live2DAvatar() in Lua.
			System.Int32 a1;
			checkType(l, 1, out a1);
			System.String a2;
			checkType(l, 2, out a2);
			Live2DAvatar a3;
			checkType(l, 3, out a3);
			Live2DUIWidgetWrap.AddAvatarN(a1, a2, a3);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddAvatar_s(IntPtr l)
	{
		try
		{
			System.Int32 a1;
			checkType(l, 1, out a1);
			System.Int32 a2;
			checkType(l, 2, out a2);
			Live2DAvatar a3;
			checkType(l, 3, out a3);
			Live2DUIWidgetWrap.AddAvatar(a1, a2, a3);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int RemoveAvatarN_s(IntPtr l)
	{
		try
		{
			// The three slots have the same types in the same order as in AddAvatarN_s: an
			// integer, a string and an avatar.
			System.Int32 a1;
			checkType(l, 1, out a1);
			System.String a2;
			checkType(l, 2, out a2);
			Live2DAvatar a3;
			checkType(l, 3, out a3);
			Live2DUIWidgetWrap.RemoveAvatarN(a1, a2, a3);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int RemoveAvatar_s(IntPtr l)
	{
		try
		{
			System.Int32 a1;
			checkType(l, 1, out a1);
			System.Int32 a2;
			checkType(l, 2, out a2);
			Live2DAvatar a3;
			checkType(l, 3, out a3);
			Live2DUIWidgetWrap.RemoveAvatar(a1, a2, a3);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l)
	{
		getTypeTable(l, "Live2DUIWidgetWrap");
		addMember(l, CreateAsChild_s);
		addMember(l, Clear_s);
		addMember(l, AddAvatarN_s);
		addMember(l, AddAvatar_s);
		addMember(l, RemoveAvatarN_s);
		addMember(l, RemoveAvatar_s);
		// The fourth argument names UIWidgetWrap as the parent type, so Lua lookups that miss in
		// this table continue into the table registered for UIWidgetWrap.
		createTypeMetatable(l, null, typeof(Live2DUIWidgetWrap), typeof(UIWidgetWrap));
	}
}
