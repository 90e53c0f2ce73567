/*
 * Dialog button layouts for Lua, numbered 0 to 4 in order.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public enum BasicTipWindowType
{
	Ok,
	Retry_Ignore,
	Relogin_QuitApp,
	Retry_QuitApp,
    Ok_Cancel
}
