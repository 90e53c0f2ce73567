using System;
using SLua;

public class Lua_AssetReference : LuaObject {
	static public void reg(IntPtr l) {
		reflectClass(l, typeof(AssetReference));
		// the raw Lua functions (self at 1, their own arguments after it), over the reflected members
		getTypeTable(l, "AssetReference");
		addMember(l, LoadJsonAsLuaObject, true);
		addMember(l, LoadAndRunFunctionR1, true);
		createTypeMetatable(l, null, typeof(AssetReference), typeof(AssetReference));
	}

	static int LoadJsonAsLuaObject(IntPtr l) {
		return ((AssetReference)checkSelf(l)).LoadJsonAsLuaObject(l);
	}

	static int LoadAndRunFunctionR1(IntPtr l) {
		return ((AssetReference)checkSelf(l)).LoadAndRunFunctionR1(l);
	}
}
