/*
 * School scene enums for Lua. SchoolBgLayer jumps to 5 for Foregound, and node types start at 1.
 */
using SLua;

[CustomLuaClass]
public enum SchoolBgLayer
{
	Front = 0,
	Middle = 1,
	Back = 2,
	Foregound = 5,
}

[CustomLuaClass]
public enum SchoolNpcType
{
	NONE = 0,
	Character,
	Texture,
	Animation,
}

[CustomLuaClass]
public enum SchoolObstacleType
{
	NONE = 0,
	Rect,
	Circle,
}

[CustomLuaClass]
public enum SchoolSceneNodeType
{
	Character = 1,
	NPC = 2,
}
