/// <summary>
/// Exposes members of Tween instances to Lua through SLua: Skip as a method, and Duration,
/// Position, DelayTime, Easing and IsComplete as properties. Each wrapper takes the Tween from
/// stack index 1, reads or writes one member and pushes any result. DelayTime and Easing can be set
/// from Lua, while the other three can only be read. No constructor is registered, so Lua works
/// only with Tween objects handed to it.
/// </summary>
public class Lua_Tween : SLua.LuaObject
{
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Skip(System.IntPtr l)
	{
		try
		{
			// checkSelf takes the object at index 1, the receiver of a Lua colon call. A value
			// that is not a Tween makes the cast or the call throw, and the catch reports it as a
			// Lua error.
			Tween self=(Tween)SLua.LuaObject.checkSelf(l);
			self.Skip();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Duration(System.IntPtr l)
	{
		try
		{
			Tween self=(Tween)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.Duration);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Position(System.IntPtr l)
	{
		try
		{
			Tween self=(Tween)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.Position);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_DelayTime(System.IntPtr l)
	{
		try
		{
			Tween self=(Tween)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.DelayTime);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_DelayTime(System.IntPtr l)
	{
		try
		{
			Tween self=(Tween)SLua.LuaObject.checkSelf(l);
			System.Single v;
			// The new value sits at index 2, after the Tween at index 1. For t.DelayTime = 0.5,
			// SLua routes t and 0.5 here.
			SLua.LuaObject.checkType(l,2,out v);
			self.DelayTime=v;
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Easing(System.IntPtr l)
	{
		try
		{
			Tween self=(Tween)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.Easing);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_Easing(System.IntPtr l)
	{
		try
		{
			Tween self=(Tween)SLua.LuaObject.checkSelf(l);
			Easings v;
			// Reads index 2 as an Easings value before assigning it.
			SLua.LuaObject.checkType(l,2,out v);
			self.Easing=v;
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_IsComplete(System.IntPtr l)
	{
		try
		{
			Tween self=(Tween)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.IsComplete);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l,"Tween");
		SLua.LuaObject.addMember(l,Skip);
		// Passing null as the setter leaves no way to assign this property from Lua.
		SLua.LuaObject.addMember(l,"Duration",get_Duration,null,true);
		SLua.LuaObject.addMember(l,"Position",get_Position,null,true);
		SLua.LuaObject.addMember(l,"DelayTime",get_DelayTime,set_DelayTime,true);
		SLua.LuaObject.addMember(l,"Easing",get_Easing,set_Easing,true);
		SLua.LuaObject.addMember(l,"IsComplete",get_IsComplete,null,true);
		// The constructor slot is null, and MonoBehaviour is named as the parent type, which links
		// Tween's Lua type to the MonoBehaviour bindings as its base.
		SLua.LuaObject.createTypeMetatable(l,null, typeof(Tween),typeof(UnityEngine.MonoBehaviour));
	}
}
