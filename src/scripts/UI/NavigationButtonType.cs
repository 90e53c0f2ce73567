/*
 * Navigation button styles for Lua, numbered 0 to 13 in order.
 */
using SLua;

[CustomLuaClass]
public enum NavigationButtonType
{
	SquareWhite = 0,
	SquareYellow,
	SquareRed,
	SquareGray,
	BasicWhite,
	BasicYellow,
	BasicRed,
	BasicGray,
	SmallWhite,
	SmallYellow,
	SmallRed,
	SmallGray,
	BasicBlue,
	SmallBlue,
}
