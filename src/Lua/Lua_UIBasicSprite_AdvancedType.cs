/// <summary>
/// Registers UIBasicSprite.AdvancedType for Lua as a table of its names mapped to 0 through 2, then
/// pops that table.
/// </summary>
public class Lua_UIBasicSprite_AdvancedType : SLua.LuaObject
{
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getEnumTable(l,"UIBasicSprite.AdvancedType");
		SLua.LuaObject.addMember(l,0,"Invisible");
		SLua.LuaObject.addMember(l,1,"Sliced");
		SLua.LuaObject.addMember(l,2,"Tiled");
        LuaInterface.LuaDLL.lua_pop(l, 1);
	}
}
