/// <summary>
/// Registers UIBasicSprite.Type for Lua, mapping each of its five names to 0 through 4, so Filled
/// reads as 3.
/// </summary>
public class Lua_UIBasicSprite_Type : SLua.LuaObject
{
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getEnumTable(l,"UIBasicSprite.Type");
		SLua.LuaObject.addMember(l,0,"Simple");
		SLua.LuaObject.addMember(l,1,"Sliced");
		SLua.LuaObject.addMember(l,2,"Tiled");
		SLua.LuaObject.addMember(l,3,"Filled");
		SLua.LuaObject.addMember(l,4,"Advanced");
        LuaInterface.LuaDLL.lua_pop(l, 1);
	}
}
