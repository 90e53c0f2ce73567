/// <summary>
/// Exposes TimerWrap's static timer functions to Lua through SLua. Each _s method reads its
/// arguments off the Lua stack, calls the matching TimerWrap method and pushes any result back.
/// CreateTimer returns an Int32, and every other call takes an Int32 as its first argument, so a
/// script can hand that integer to the rest. Two calls attach Lua functions as callbacks. Each
/// method catches any exception and raises it as a Lua error, and reg installs all the functions
/// plus a no-argument constructor in the TimerWrap table.
/// </summary>
public class Lua_TimerWrap : SLua.LuaObject
{
	/// <summary>
	/// This attribute lets the static method be passed to native Lua as a lua_CFunction callback,
	/// which ahead-of-time compiled Mono and IL2CPP builds require; the same holds for every
	/// wrapper below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l)
	{
		// The int returned is the count of values pushed onto the Lua stack. A caught exception,
		// including a failed argument conversion, is raised as a Lua error carrying the full
		// exception text with its stack trace.
		try
		{
			TimerWrap o;
			o=new TimerWrap();
			// Pushes the new instance as the single result, which matches the return 1.
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CreateTimer_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			// Static wrappers have no self on the stack, so the first argument sits at index 1 and
			// the second at index 2. A value there that cannot convert makes the call fail with a
			// Lua error.
			SLua.LuaObject.checkType(l,1,out a1);
			System.Single a2;
			SLua.LuaObject.checkType(l,2,out a2);
			System.Int32 ret=TimerWrap.CreateTimer(a1,a2);
			// Pushes the Int32 from CreateTimer. Lua receives it as a number, the same type the
			// other calls read at index 1.
			SLua.LuaObject.pushValue(l,ret);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int RegisterTimerEvent_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			SLua.LuaFunction a2;
			// The second argument is read as a LuaFunction reference, so a Lua function value is
			// expected at index 2.
			SLua.LuaObject.checkType(l,2,out a2);
			TimerWrap.RegisterTimerEvent(a1,a2);
			// Returns 0 because nothing was pushed, so Lua sees no results from this call.
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int RegisterTimerCompleteEvent_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			SLua.LuaFunction a2;
			SLua.LuaObject.checkType(l,2,out a2);
			TimerWrap.RegisterTimerCompleteEvent(a1,a2);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetDelay_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			System.Single a2;
			SLua.LuaObject.checkType(l,2,out a2);
			TimerWrap.SetDelay(a1,a2);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetRepeatCount_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			System.Int32 a2;
			SLua.LuaObject.checkType(l,2,out a2);
			TimerWrap.SetRepeatCount(a1,a2);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Start_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			TimerWrap.Start(a1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Running_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			System.Boolean ret=TimerWrap.Running(a1);
			// Pushes the bool result, which Lua receives as true or false.
			SLua.LuaObject.pushValue(l,ret);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Stop_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			TimerWrap.Stop(a1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Reset_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			TimerWrap.Reset(a1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CurrentCount_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			System.Int32 ret=TimerWrap.CurrentCount(a1);
			SLua.LuaObject.pushValue(l,ret);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Destroy_s(System.IntPtr l)
	{
		try
		{
			System.Int32 a1;
			SLua.LuaObject.checkType(l,1,out a1);
			TimerWrap.Destroy(a1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Builds the Lua-side TimerWrap table. getTypeTable opens it under that name, each addMember
	/// adds one static wrapper, and createTypeMetatable finishes it with constructor as the
	/// function Lua calls to create an instance.
	/// </summary>
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l,"TimerWrap");
		SLua.LuaObject.addMember(l,CreateTimer_s);
		SLua.LuaObject.addMember(l,RegisterTimerEvent_s);
		SLua.LuaObject.addMember(l,RegisterTimerCompleteEvent_s);
		SLua.LuaObject.addMember(l,SetDelay_s);
		SLua.LuaObject.addMember(l,SetRepeatCount_s);
		SLua.LuaObject.addMember(l,Start_s);
		SLua.LuaObject.addMember(l,Running_s);
		SLua.LuaObject.addMember(l,Stop_s);
		SLua.LuaObject.addMember(l,Reset_s);
		SLua.LuaObject.addMember(l,CurrentCount_s);
		SLua.LuaObject.addMember(l,Destroy_s);
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(TimerWrap));
	}
}
