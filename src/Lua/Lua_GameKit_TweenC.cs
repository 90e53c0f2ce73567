/*
 * Binds GameKit.TweenC to Lua over TweenVec3, with a constructor, a static Add and a Vector3 value
 * property. Add has several C# overloads, so Add_s looks at the argument count and types at run
 * time and calls the first overload that matches. If none matches, it raises a Lua error.
 */
using System;
using LuaInterface;

public class Lua_GameKit_TweenC : SLua.LuaObject {
	static public void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"GameKit.TweenC");
		SLua.LuaObject.addMember(l, Add_s);
		SLua.LuaObject.addMember(l, "value", get_value, set_value, true);
		SLua.LuaObject.createTypeMetatable(l, constructor, typeof(GameKit.TweenC),typeof(TweenVec3));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var ret=new GameKit.TweenC();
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
			int argc = LuaDLL.lua_gettop(l);
			// Overloads are tried in order and the first match wins. The form GameObject, number,
			// Vector3 is checked before GameObject, number, Color, so an argument that could pass
			// both checks goes to the Vector3 overload.
			if(matchType(l,argc,1,typeof(UnityEngine.GameObject),typeof(System.Single),typeof(UnityEngine.Vector3))){
				UnityEngine.GameObject a;
				checkType(l,1,out a);
				float b;
				checkType(l,2,out b);
				UnityEngine.Vector3 c;
				checkType(l,3,out c);
				var ret=GameKit.TweenC.Add(a,b,c);
				pushValue(l,ret);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(UnityEngine.GameObject),typeof(System.Single),typeof(UnityEngine.Color))){
				UnityEngine.GameObject a;
				checkType(l,1,out a);
				float b;
				checkType(l,2,out b);
				UnityEngine.Color c;
				checkType(l,3,out c);
				var ret=GameKit.TweenC.Add(a,b,c);
				pushValue(l,ret);
				return 1;
			}
			else if(argc==5){
				UnityEngine.GameObject a;
				checkType(l,1,out a);
				float b;
				checkType(l,2,out b);
				float c;
				checkType(l,3,out c);
				float d;
				checkType(l,4,out d);
				float e;
				checkType(l,5,out e);
				var ret=GameKit.TweenC.Add(a,b,c,d,e);
				pushValue(l,ret);
				return 1;
			}
			// Reached for any other argument count, or for three arguments whose third is neither
			// a Vector3 nor a Color.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_value(IntPtr l) {
		try {
			GameKit.TweenC self=(GameKit.TweenC)checkSelf(l);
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
			GameKit.TweenC self=(GameKit.TweenC)checkSelf(l);
			UnityEngine.Vector3 v;
			// The setter accepts only a Vector3 at index 2.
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
