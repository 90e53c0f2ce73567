/// <summary>
/// Gives Lua a no-argument UIAtlasWrap constructor and the static ReplaceTexture. ReplaceTexture
/// takes two AssetReference values and a string from stack positions 1 to 3 and returns nothing,
/// and any exception it throws becomes a Lua error.
/// </summary>
public class Lua_UIAtlasWrap : SLua.LuaObject
{
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l)
	{
		try
		{
			UIAtlasWrap o;
			o=new UIAtlasWrap();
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
	static public int ReplaceTexture_s(System.IntPtr l)
	{
		try
		{
			AssetReference a1;
			SLua.LuaObject.checkType(l,1,out a1);
			AssetReference a2;
			SLua.LuaObject.checkType(l,2,out a2);
			System.String a3;
			SLua.LuaObject.checkType(l,3,out a3);
			UIAtlasWrap.ReplaceTexture(a1,a2,a3);
			// Nothing is pushed, so the wrapper returns 0 and Lua sees no results.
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
		SLua.LuaObject.getTypeTable(l,"UIAtlasWrap");
		SLua.LuaObject.addMember(l,ReplaceTexture_s);
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(UIAtlasWrap));
	}
}
