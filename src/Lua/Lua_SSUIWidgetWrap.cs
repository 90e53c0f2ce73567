/*
 * Exposes the static API of SSUIWidgetWrap to Lua through SLua. Each binding reads its arguments
 * from the Lua stack by position with checkType, in the order the C# method declares them, calls
 * the static method, pushes any return value, and returns the count of values pushed. A caught
 * exception is raised to Lua as an error carrying its text. Twenty-nine bindings take two integers
 * first; the four whose names end in N take an integer and then a string instead. reg installs
 * them all and names UIWidgetWrap as the parent type.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;

public class Lua_SSUIWidgetWrap : LuaObject {

	/// <summary>
	/// Lua call shape (int, int); nothing is pushed, so the Lua caller gets no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetDepressMeshCache_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			SSUIWidgetWrap.SetDepressMeshCache(a,b);
			return 0;
		}
		catch(Exception e) {
			// luaL_error hands the exception text to Lua as an error at the call site; the 0 after
			// it only completes the C# method.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Expects three integers at positions 1-3 in the order SetDrawManagerView declares them;
	/// returns no values to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetDrawManagerView_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			int c;
			checkType(l,3,out c);
			SSUIWidgetWrap.SetDrawManagerView(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Four integer arguments at positions 1 through 4; because they share one type, swapping two
	/// on the Lua side passes checkType unnoticed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetRenderIdOffset_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			int c;
			checkType(l,3,out c);
			int d;
			checkType(l,4,out d);
			SSUIWidgetWrap.SetRenderIdOffset(a,b,c,d);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Returns exactly one value, whatever GetSS yields, converted by pushValue into its Lua form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetSS_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			var ret=SSUIWidgetWrap.GetSS(a,b);
			// The 1 returned tells Lua that one result now sits on top of the stack.
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Position 3 is a string; the value CreateAsChild returns is pushed back as the single Lua
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateAsChild_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			var ret = SSUIWidgetWrap.CreateAsChild(a,b,c);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Shape (int, int) in, nothing out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Clear_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			SSUIWidgetWrap.Clear(a,b);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}


	/// <summary>
	/// Same (int, int) shape as Clear_s; Lua receives no results from this call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CheckLoadSS_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			SSUIWidgetWrap.CheckLoadSS(a,b);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 must be a Lua function, which checkType wraps as a LuaFunction before
	/// RegisterTagCallback gets it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RegisterTagCallback_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			LuaFunction c;
			checkType(l,3,out c);
			SSUIWidgetWrap.RegisterTagCallback(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// N form: position 2 is a string where the other forms take an int; strings follow at 3-4 and
	/// a Lua function at 5. Nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AsyncLoadAndSetSSN_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			System.String b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			System.String d;
			checkType(l,4,out d);
			LuaFunction e;
			checkType(l,5,out e);
			SSUIWidgetWrap.AsyncLoadAndSetSSN(a,b,c,d,e);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Two ints, two strings, then a Lua function at position 5; nothing is pushed, so Lua gets no
	/// direct result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AsyncLoadAndSetSS_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			System.String d;
			checkType(l,4,out d);
			LuaFunction e;
			checkType(l,5,out e);
			SSUIWidgetWrap.AsyncLoadAndSetSS(a,b,c,d,e);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// N form of SetSS: int, string, an AssetReference at position 3 and a string at 4; unlike
	/// SetSS_s it returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetSSN_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			System.String b;
			checkType(l,2,out b);
			AssetReference c;
			checkType(l,3,out c);
			System.String d;
			checkType(l,4,out d);
			SSUIWidgetWrap.SetSSN(a,b,c,d);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 must hold an AssetReference; the return value of SetSS is pushed as the one
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetSS_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			AssetReference c;
			checkType(l,3,out c);
			System.String d;
			checkType(l,4,out d);
			var ret=SSUIWidgetWrap.SetSS(a,b,c,d);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Six arguments: two ints, an AssetReference, two strings and a Lua function; the call's
	/// return value comes back as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetSSAndPlayOnce_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			AssetReference c;
			checkType(l,3,out c);
			System.String d;
			checkType(l,4,out d);
			System.String e;
			checkType(l,5,out e);
			LuaFunction f;
			checkType(l,6,out f);
			var ret=SSUIWidgetWrap.SetSSAndPlayOnce(a,b,c,d,e,f);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// N form of PlayOnce: an int and a string replace the leading two ints, then a string and a
	/// Lua function; no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayOnceN_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			System.String b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			LuaFunction d;
			checkType(l,4,out d);
			SSUIWidgetWrap.PlayOnceN(a,b,c,d);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Two ints, a string, and a Lua function at position 4; returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayOnce_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			LuaFunction d;
			checkType(l,4,out d);
			SSUIWidgetWrap.PlayOnce(a,b,c,d);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Argument order differs from PlayOnce_s: the Lua function sits at position 4, before two
	/// trailing strings at 5 and 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayOnceByLabel_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			LuaFunction d;
			checkType(l,4,out d);
			System.String e;
			checkType(l,5,out e);
			System.String f;
			checkType(l,6,out f);
			SSUIWidgetWrap.PlayOnceByLabel(a,b,c,d,e,f);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 is a Lua table and position 4 a Lua function; both reach PlayListOnce as
	/// wrappers, with no values returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayListOnce_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			LuaTable c;
			checkType(l,3,out c);
			LuaFunction d;
			checkType(l,4,out d);
			SSUIWidgetWrap.PlayListOnce(a,b,c,d);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Like PlayListOnce_s, with an extra Lua table at position 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayListOnceByLabel_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			LuaTable c;
			checkType(l,3,out c);
			LuaFunction d;
			checkType(l,4,out d);
			LuaTable e;
			checkType(l,5,out e);
			SSUIWidgetWrap.PlayListOnceByLabel(a,b,c,d,e);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Like PlayListOnce_s minus the function argument: (int, int, table), with no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayListLoop_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			LuaTable c;
			checkType(l,3,out c);
			SSUIWidgetWrap.PlayListLoop(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Two ints, then Lua tables at positions 3 and 4; nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayListLoopByLabel_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			LuaTable c;
			checkType(l,3,out c);
			LuaTable d;
			checkType(l,4,out d);
			SSUIWidgetWrap.PlayListLoopByLabel(a,b,c,d);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Same first four arguments as SetSS_s plus a string at position 5; the call's return value is
	/// pushed as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetSSAndPlayLoop_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			AssetReference c;
			checkType(l,3,out c);
			System.String d;
			checkType(l,4,out d);
			System.String e;
			checkType(l,5,out e);
			var ret=SSUIWidgetWrap.SetSSAndPlayLoop(a,b,c,d,e);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// N form taking (int, string, string); no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayLoopN_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			System.String b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			SSUIWidgetWrap.PlayLoopN(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Shape (int, int, string) in, nothing out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayLoop_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			SSUIWidgetWrap.PlayLoop(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Arguments of PlayLoop_s plus two more strings at positions 4 and 5; nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PlayLoopByLabel_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			System.String d;
			checkType(l,4,out d);
			System.String e;
			checkType(l,5,out e);
			SSUIWidgetWrap.PlayLoopByLabel(a,b,c,d,e);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 is a Lua table handed to SetCallBack as a LuaTable wrapper; no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetCallBack_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			LuaTable c;
			checkType(l,3,out c);
			SSUIWidgetWrap.SetCallBack(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Shape (int, int) in, nothing out; same as Restart_s.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Pause_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			SSUIWidgetWrap.Pause(a,b);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Restart_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			SSUIWidgetWrap.Restart(a,b);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 is a Lua table, passed to ReplaceTextures as a LuaTable wrapper; no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ReplaceTextures_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			LuaTable c;
			checkType(l,3,out c);
			SSUIWidgetWrap.ReplaceTextures(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 is a string passed straight to ReplaceAllShaders; no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ReplaceAllShaders_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			System.String c;
			checkType(l,3,out c);
			SSUIWidgetWrap.ReplaceAllShaders(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Pushes the return value of GetNameObjectMap as one result, in whatever form pushValue gives
	/// its type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetNameObjectMap_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			var ret=SSUIWidgetWrap.GetNameObjectMap(a,b);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Pushes the value GetRateTime returns as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetRateTime_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			var ret=SSUIWidgetWrap.GetRateTime(a,b);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 is read as a float, so any Lua number given there is narrowed to float; nothing
	/// is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetRateTime_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			float c;
			checkType(l,3,out c);
			SSUIWidgetWrap.SetRateTime(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Pushes the return value of IsPlaying as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IsPlaying_s(IntPtr l) {
		try {
			int a;
			checkType(l,1,out a);
			int b;
			checkType(l,2,out b);
			var ret=SSUIWidgetWrap.IsPlaying(a,b);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Each addMember line installs one static binding; leaving one out hides that function from
	/// Lua without any compile error.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"SSUIWidgetWrap");
		addMember(l,SetDepressMeshCache_s);
		addMember(l,SetDrawManagerView_s);
		addMember(l,SetRenderIdOffset_s);
		addMember(l,GetSS_s);
		addMember(l,CreateAsChild_s);
		addMember(l,Clear_s);
		addMember(l,CheckLoadSS_s);
		addMember(l,RegisterTagCallback_s);
		addMember(l,AsyncLoadAndSetSSN_s);
		addMember(l,AsyncLoadAndSetSS_s);
		addMember(l,SetSSN_s);
		addMember(l,SetSS_s);
		addMember(l,SetSSAndPlayOnce_s);
		addMember(l,PlayOnceN_s);
		addMember(l,PlayOnce_s);
		addMember(l,PlayOnceByLabel_s);
		addMember(l,PlayListOnce_s);
		addMember(l,PlayListOnceByLabel_s);
		addMember(l,PlayListLoop_s);
		addMember(l,PlayListLoopByLabel_s);
		addMember(l,SetSSAndPlayLoop_s);
		addMember(l,PlayLoopN_s);
		addMember(l,PlayLoop_s);
		addMember(l,PlayLoopByLabel_s);
		addMember(l,SetCallBack_s);
		addMember(l,Pause_s);
		addMember(l,Restart_s);
		addMember(l,ReplaceTextures_s);
		addMember(l,ReplaceAllShaders_s);
		addMember(l,GetNameObjectMap_s);
		addMember(l,GetRateTime_s);
		addMember(l,SetRateTime_s);
		addMember(l,IsPlaying_s);
		// Passing null gives Lua no constructor for SSUIWidgetWrap, and UIWidgetWrap is registered
		// as its parent type.
		createTypeMetatable(l,null, typeof(SSUIWidgetWrap),typeof(UIWidgetWrap));
	}
}
