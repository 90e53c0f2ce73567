/*
 * Binds Live2DService for Lua: AddAnimator reads self from slot 1 and an AssetReference from slot
 * 2, while LoadAnimator_s calls the static LoadAnimator with its AssetReference in slot 1, since
 * there is no self. Both push one result.
 */
using System;
using SLua;

public class Lua_Live2DService : LuaObject
{

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddAnimator(IntPtr l)
	{
		try
		{
			Live2DService self = (Live2DService)checkSelf(l);
			AssetReference a1;
			checkType(l, 2, out a1);
			var ret = self.AddAnimator(a1);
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
	static public int LoadAnimator_s(IntPtr l)
	{
		try
		{
			AssetReference a1;
			checkType(l, 1, out a1);
			var ret = Live2DService.LoadAnimator(a1);
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l)
	{
		getTypeTable(l, "Live2DService");
		addMember(l, AddAnimator);
		addMember(l, LoadAnimator_s);
		// Passing null as the constructor gives scripts no way to create a Live2DService through
		// this binding.
		createTypeMetatable(l, null, typeof(Live2DService));
	}
}
