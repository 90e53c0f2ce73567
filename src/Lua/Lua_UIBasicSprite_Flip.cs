/// <summary>
/// Registers UIBasicSprite.Flip for Lua, mapping Nothing, Horizontally, Vertically and Both to 0
/// through 3, then pops the table.
/// </summary>
public class Lua_UIBasicSprite_Flip : SLua.LuaObject
{
	static public void reg(System.IntPtr l)
	{
		SLua.LuaObject.getEnumTable(l,"UIBasicSprite.Flip");
		SLua.LuaObject.addMember(l,0,"Nothing");
		SLua.LuaObject.addMember(l,1,"Horizontally");
		SLua.LuaObject.addMember(l,2,"Vertically");
		SLua.LuaObject.addMember(l,3,"Both");
        LuaInterface.LuaDLL.lua_pop(l, 1);
	}
}
