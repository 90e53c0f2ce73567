/// <summary>
/// Registers the UIAnimType enum for Lua as a table mapping each name to its integer, so a script
/// can write UIAnimType.UTweenA and get 100.
/// </summary>
public class Lua_UIAnimType : SLua.LuaObject
{
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getEnumTable(l,"UIAnimType");
		SLua.LuaObject.addMember(l,1,"BlinkLabel");
		SLua.LuaObject.addMember(l,2,"BlinkSprite");
		SLua.LuaObject.addMember(l,3,"ShakeOnce");
		SLua.LuaObject.addMember(l,4,"ShakeUpDown");
		SLua.LuaObject.addMember(l,5,"CallBackInterval");
		SLua.LuaObject.addMember(l,100,"UTweenA");
		SLua.LuaObject.addMember(l,101,"UTweenC");
		SLua.LuaObject.addMember(l,102,"UTweenCA");
		SLua.LuaObject.addMember(l,103,"UTweenX");
		SLua.LuaObject.addMember(l,104,"UTweenValF");
		SLua.LuaObject.addMember(l,105,"UTweenFillAmount");
		SLua.LuaObject.addMember(l,106,"UTweenLabelIntValue");
        // Pops the enum table that getEnumTable left on the stack, so reg returns with the stack
        // balanced.
        LuaInterface.LuaDLL.lua_pop(l, 1);
	}
}
