/// <summary>
/// Exposes TweenVec1 to Lua through SLua. It offers five configuration methods and the float fields
/// from, to and value, all used on an existing instance taken from stack index 1. Each method
/// returns a TweenVec1, which the wrapper pushes back so Lua can keep calling methods on the
/// result, for example t:From(0):By(). From and FromBy take one float from index 2, and the other
/// three take none. The type is registered with Tween as its parent and with no constructor.
/// </summary>
public class Lua_TweenVec1 : SLua.LuaObject
{
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int By(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			TweenVec1 ret=self.By();
			// Pushing the returned object, rather than returning nothing, is what lets Lua chain
			// the next call onto it.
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
	static public int From(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			System.Single a1;
			// The float argument comes after self, so it is read from index 2. A non-number there
			// becomes a Lua error.
			SLua.LuaObject.checkType(l,2,out a1);
			TweenVec1 ret=self.From(a1);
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
	static public int FromBy(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			System.Single a1;
			SLua.LuaObject.checkType(l,2,out a1);
			TweenVec1 ret=self.FromBy(a1);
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
	static public int FromThat(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			TweenVec1 ret=self.FromThat();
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
	static public int FromThatBy(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			TweenVec1 ret=self.FromThatBy();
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
	static public int get_from(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.from);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_from(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			System.Single v;
			// As with to and value, the new float is read from index 2 and assigned as is, with no
			// range check in this wrapper.
			SLua.LuaObject.checkType(l,2,out v);
			self.from=v;
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_to(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.to);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_to(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			System.Single v;
			SLua.LuaObject.checkType(l,2,out v);
			self.to=v;
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_value(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l,self.value);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_value(System.IntPtr l)
	{
		try
		{
			TweenVec1 self=(TweenVec1)SLua.LuaObject.checkSelf(l);
			System.Single v;
			SLua.LuaObject.checkType(l,2,out v);
			self.value=v;
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l,"TweenVec1");
		SLua.LuaObject.addMember(l,By);
		SLua.LuaObject.addMember(l,From);
		SLua.LuaObject.addMember(l,FromBy);
		SLua.LuaObject.addMember(l,FromThat);
		SLua.LuaObject.addMember(l,FromThatBy);
		// Each of from, to and value is registered with both a getter and a setter, so Lua can
		// read and assign them like table fields, e.g. t.to = 1.
		SLua.LuaObject.addMember(l,"from",get_from,set_from,true);
		SLua.LuaObject.addMember(l,"to",get_to,set_to,true);
		SLua.LuaObject.addMember(l,"value",get_value,set_value,true);
		// Naming Tween as the parent links this type to the Lua_Tween bindings, so lookups not
		// found here fall through to Tween's members such as Skip and Duration. The null
		// constructor slot means Lua cannot create a TweenVec1.
		SLua.LuaObject.createTypeMetatable(l,null, typeof(TweenVec1),typeof(Tween));
	}
}
