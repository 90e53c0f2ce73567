/*
 * Binds SchoolScrollViewWrap to Lua through SLua, exposing three static bounds functions and a
 * constructor. Each callback reads typed arguments from the Lua stack by position, calls the C#
 * method, and returns how many values it pushed.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;

public class Lua_SchoolScrollViewWrap : LuaObject {
	/// <summary>
	/// Builds a new SchoolScrollViewWrap and pushes it as the single Lua result; an exception is
	/// raised to Lua as an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			SchoolScrollViewWrap o;
			o=new SchoolScrollViewWrap();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}


	/// <summary>
	/// Takes two integers at stack positions 1 and 2 and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ReCalculateBuounds_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			SchoolScrollViewWrap.ReCalculateBuounds(a,b);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Argument order matters: integers at positions 1-2 and floats at 3-4, matching
	/// SetBoundsWidth's parameters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetBoundsWidth_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			float c;
			checkType(l,3,out c);
			float d;
			checkType(l,4,out d);
			SchoolScrollViewWrap.SetBoundsWidth(a,b,c,d);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same argument layout as SetBoundsWidth_s, forwarded to SetBoundsHeight instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetBoundsHeight_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			float c;
			checkType(l,3,out c);
			float d;
			checkType(l,4,out d);
			SchoolScrollViewWrap.SetBoundsHeight(a,b,c,d);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Adds the three static functions, then closes the type table with constructor as the Lua-side
	/// creator.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"SchoolScrollViewWrap");
		addMember(l,ReCalculateBuounds_s);
		addMember(l,SetBoundsWidth_s);
		addMember(l,SetBoundsHeight_s);
		createTypeMetatable(l,constructor, typeof(SchoolScrollViewWrap));
	}
}
