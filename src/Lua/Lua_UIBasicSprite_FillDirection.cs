/// <summary>
/// Registers UIBasicSprite.FillDirection for Lua as a table mapping each of its five names to 0
/// through 4, then pops the table off the stack.
/// </summary>
public class Lua_UIBasicSprite_FillDirection : SLua.LuaObject
{
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getEnumTable(l,"UIBasicSprite.FillDirection");
		SLua.LuaObject.addMember(l,0,"Horizontal");
		SLua.LuaObject.addMember(l,1,"Vertical");
		SLua.LuaObject.addMember(l,2,"Radial90");
		SLua.LuaObject.addMember(l,3,"Radial180");
		SLua.LuaObject.addMember(l,4,"Radial360");
        LuaInterface.LuaDLL.lua_pop(l, 1);
	}
}
