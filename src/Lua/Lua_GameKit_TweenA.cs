/*
 * Binds GameKit.TweenA to Lua as a type derived from TweenVec1. Lua can create one with no
 * arguments, call the static Add with a GameObject and two numbers, and read or write its float
 * value property. Static calls take their arguments from stack index 1. The value accessors take
 * the object from index 1.
 */
using System;
using LuaInterface;

public class Lua_GameKit_TweenA : SLua.LuaObject {
	static public void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"GameKit.TweenA");
		SLua.LuaObject.addMember(l, Add_s);
		SLua.LuaObject.addMember(l, "value", get_value, set_value, true);
		// Because constructor is passed here, Lua can build a new TweenA. The scroll view binding
		// passes null and allows no construction.
		SLua.LuaObject.createTypeMetatable(l, constructor, typeof(GameKit.TweenA),typeof(TweenVec1));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var ret=new GameKit.TweenA();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Add_s(IntPtr l) {
		try {
			UnityEngine.GameObject a;
			checkType(l,1,out a);
			float b;
			checkType(l,2,out b);
			float c;
			checkType(l,3,out c);
			// Add's result is pushed back as one value, so Lua receives whatever object the static
			// method returns.
			var ret=GameKit.TweenA.Add(a,b,c);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_value(IntPtr l) {
		try {
			GameKit.TweenA self=(GameKit.TweenA)checkSelf(l);
			pushValue(l,self.value);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_value(IntPtr l) {
		try {
			GameKit.TweenA self=(GameKit.TweenA)checkSelf(l);
			float v;
			// The new value sits at index 2, after the object, and must read as a number.
			checkType(l,2,out v);
			self.value=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
}
