/*
 * Binds UIToggleWrap's static methods into Lua using the same callback pattern. reg opens the
 * UIToggleWrap type table, adds three callbacks, and builds the metatable with
 * UIWidgetContainerWrap as the base type. Each callback reads an integer from slot 1 and, from
 * slot 2, an integer or, in the N form, a string. Setters also read a boolean from slot 3.
 * Exceptions become Lua errors.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_UIToggleWrap : LuaObject {
	public Lua_UIToggleWrap() {
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try{
			UIToggleWrap o=new UIToggleWrap();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetValueN_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.String arg1;
			checkType(l,2,out arg1);
			System.Boolean arg2;
			checkType(l,3,out arg2);
			UIToggleWrap.SetValueN(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetValue_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			System.Boolean arg2;
			checkType(l,3,out arg2);
			UIToggleWrap.SetValue(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// This is the only registered member here that returns a result: it pushes whatever GetValue
	/// gives back and reports one value to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetValue_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			var ret=UIToggleWrap.GetValue(arg0,arg1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"UIToggleWrap");
		addMember(l,SetValueN_s);
		addMember(l,SetValue_s);
		addMember(l,GetValue_s);
		createTypeMetatable(l,constructor, typeof(UIToggleWrap),typeof(UIWidgetContainerWrap));
	}
}
