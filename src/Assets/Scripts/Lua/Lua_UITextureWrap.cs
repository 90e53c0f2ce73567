/*
 * Exposes the static API of UITextureWrap to Lua scripts. reg must be run against a Lua state
 * first: it fills the UITextureWrap type table with the callbacks, then builds the metatable from
 * the constructor, with UIWidgetWrap as the base type. Each callback reads its arguments from
 * fixed 1-based stack slots and forwards them to the UITextureWrap method of the same name. Its
 * return value tells Lua how many results it left on the stack. Exceptions are caught and raised
 * as Lua errors, so they never unwind through the native Lua frames that made the call.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_UITextureWrap : LuaObject {
	public Lua_UITextureWrap() {
	}

	/// <summary>
	/// Handed to createTypeMetatable in reg; it pushes one new instance and returns 1 so Lua
	/// receives exactly that value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try{
			UITextureWrap o=new UITextureWrap();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// ToString keeps the exception type and stack trace in the Lua error text. Under the
			// Lua C API, luaL_error does not return, so the return below only satisfies the
			// delegate signature.
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Arguments are positional: integers in slots 1 and 2 and a string in slot 3, so a Lua call
	/// looks like CreateAsChild(a, b, "text"). The created value is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CreateAsChild_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			System.String arg2;
			checkType(l,3,out arg2);
			var ret=UITextureWrap.CreateAsChild(arg0,arg1,arg2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// This has the same five-argument shape as SetTexture_s, except that slot 2 is read as a
	/// string instead of an integer. Returning 0 gives Lua no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetTextureN_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.String arg1;
			checkType(l,2,out arg1);
			AssetReference arg2;
			// The generic checkType form reads slot 3 as an AssetReference object rather than a
			// primitive value.
			checkType<AssetReference>(l,3,out arg2);
			System.String arg3;
			checkType(l,4,out arg3);
			AssetResourceType arg4;
			// checkEnum, not checkType, converts slot 5 into an AssetResourceType.
			checkEnum(l,5,out arg4);
			UITextureWrap.SetTextureN(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetTexture_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			AssetReference arg2;
			checkType<AssetReference>(l,3,out arg2);
			System.String arg3;
			checkType(l,4,out arg3);
			AssetResourceType arg4;
			checkEnum(l,5,out arg4);
			UITextureWrap.SetTexture(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Unlike the synchronous setters, this reads slot 3 as a plain string rather than an
	/// AssetReference. Slot 2 is a string here, while SetTextureAsync_s reads it as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetTextureAsyncN_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.String arg1;
			checkType(l,2,out arg1);
			System.String arg2;
			checkType(l,3,out arg2);
			System.String arg3;
			checkType(l,4,out arg3);
			AssetResourceType arg4;
			checkEnum(l,5,out arg4);
			UITextureWrap.SetTextureAsyncN(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetTextureAsync_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			System.String arg2;
			checkType(l,3,out arg2);
			System.String arg3;
			checkType(l,4,out arg3);
			AssetResourceType arg4;
			checkEnum(l,5,out arg4);
			UITextureWrap.SetTextureAsync(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Slot 3 is read as a boolean. Only slot 2 differs from ClearTexture_s, being a string here
	/// instead of an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearTextureN_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.String arg1;
			checkType(l,2,out arg1);
			System.Boolean arg2;
			checkType(l,3,out arg2);
			UITextureWrap.ClearTextureN(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearTexture_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			System.Boolean arg2;
			checkType(l,3,out arg2);
			UITextureWrap.ClearTexture(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Takes only two arguments and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetSizeN_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.String arg1;
			checkType(l,2,out arg1);
			UITextureWrap.ResetSizeN(arg0,arg1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetSize_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			UITextureWrap.ResetSize(arg0,arg1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Apart from the constructor, this and CreateAsChild_s are the only callbacks here that push a
	/// value back; the others return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTextureSize_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			var ret=UITextureWrap.GetTextureSize(arg0,arg1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetShaderN_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.String arg1;
			checkType(l,2,out arg1);
			System.String arg2;
			checkType(l,3,out arg2);
			UITextureWrap.SetShaderN(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetShader_s(IntPtr l) {
		try{
			System.Int32 arg0;
			checkType(l,1,out arg0);
			System.Int32 arg1;
			checkType(l,2,out arg1);
			System.String arg2;
			checkType(l,3,out arg2);
			UITextureWrap.SetShader(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The addMember calls come after getTypeTable because they add to the table it opened.
	/// createTypeMetatable then completes the type using the constructor and UIWidgetWrap as the
	/// base type.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"UITextureWrap");
		addMember(l,CreateAsChild_s);
		addMember(l,SetTextureN_s);
		addMember(l,SetTexture_s);
		addMember(l,SetTextureAsyncN_s);
		addMember(l,SetTextureAsync_s);
		addMember(l,ClearTextureN_s);
		addMember(l,ClearTexture_s);
		addMember(l,ResetSizeN_s);
		addMember(l,ResetSize_s);
		addMember(l,GetTextureSize_s);
		addMember(l,SetShaderN_s);
		addMember(l,SetShader_s);
		createTypeMetatable(l,constructor, typeof(UITextureWrap),typeof(UIWidgetWrap));
	}
}
