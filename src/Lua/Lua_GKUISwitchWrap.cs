/*
 * Exposes three static members of GKUISwitchWrap to Lua under the name "GKUISwitchWrap". Each
 * callback reads its arguments from the Lua stack starting at index 1 and forwards them to the C#
 * method of the same name. It returns the count of results it pushed back.
 */
using System;
using LuaInterface;

public class Lua_GKUISwitchWrap : SLua.LuaObject {
	static public void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"GKUISwitchWrap");
		SLua.LuaObject.addMember(l, Initialize_s);
		SLua.LuaObject.addMember(l, SetCurrentValue_s);
		SLua.LuaObject.addMember(l, GetCurrentValue_s);
		SLua.LuaObject.createTypeMetatable(l, null, typeof(GKUISwitchWrap),typeof(UnityEngine.MonoBehaviour));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Initialize_s(IntPtr l) {
		try {
			int a;
			checkType(l, 1, out a);
			int b;
			checkType(l, 2, out b);
			SLua.LuaFunction c;
			// The third argument is read as a Lua function reference and passed to Initialize
			// unchanged. Nothing is returned to Lua, hence the 0.
			checkType(l, 3, out c);
			GKUISwitchWrap.Initialize(a, b, c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int SetCurrentValue_s(IntPtr l) {
		try {
			int a;
			checkType(l, 1, out a);
			int b;
			checkType(l, 2, out b);
			bool c;
			checkType(l, 3, out c);
			GKUISwitchWrap.SetCurrentValue(a, b, c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int GetCurrentValue_s(IntPtr l) {
		try {
			int a;
			checkType(l, 1, out a);
			int b;
			checkType(l, 2, out b);
			bool o= GKUISwitchWrap.GetCurrentValue(a,b);
			// Of the three calls, only GetCurrentValue yields anything, so it pushes the bool and
			// reports 1 result.
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
}
