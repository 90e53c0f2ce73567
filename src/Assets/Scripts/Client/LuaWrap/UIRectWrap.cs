/*
 * Declares an empty class, marked for Lua binding, with no members.
 */
using UnityEngine;

[CustomLuaClass]
public class UIRectWrap
{
}
