/*
 * Garbage collection levels for Lua, with None at -1 below Trivial at 0.
 */
using SLua;

[CustomLuaClass]
public enum GCLevel
{
	None = -1,
	Trivial = 0,
	Medium,
	Heavy,
}
