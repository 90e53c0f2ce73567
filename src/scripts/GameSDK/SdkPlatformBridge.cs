/*
 * Routes platform SDK requests and events to a Lua table. Each override calls, through CallMethod,
 * the Lua function with the same name and passes its own arguments on. SetLuaClass must supply
 * that table first. Until it does, and for any name the table lacks, a call is logged as an error
 * and returns null. OnSDKExit quits the application without asking Lua. OnNoSDKExit falls back to
 * a quit dialog when Lua has no handler.
 */
using SLua;
using UnityEngine;

public class SdkPlatformBridge : SdkPlatformGameBriggeBase
{
	private LuaTable luaClassIntance = null;
	private static System.Action nh = null;

	/// <summary>
	/// Every later CallMethod looks up its functions in this table.
	/// </summary>
	public void SetLuaClass(LuaTable table)
	{
		luaClassIntance = table;
	}

#region SDK logic

	public override void HeLogin()
	{
		CallMethod("HeLogin");
	}

	public override void HeSwitchAccount()
	{
		CallMethod("HeSwitchAccount");
	}

	public override string GetData(int index)
	{
		// Returns null when the call is not made or when the Lua function returns something other
		// than a string.
		return CallMethod("GetData", index) as string;
	}

	public override void OnLoginSuccess(string userID, string userName, string platformToken, string extendString)
	{
		CallMethod("OnLoginSuccess", userID, userName, platformToken, extendString);
	}

	public override void OnLoginFailure()
	{
		CallMethod("OnLoginFailure");
	}

	public override void OnLoginAbort()
	{
		CallMethod("OnLoginAbort");
	}

	public override void OnLogoutSuccess()
	{
		CallMethod("OnLogoutSuccess");
	}

	public override void OnRefreshToken(string newUserID, string newUserName, string newToken, string extendString)
	{
		CallMethod("OnRefreshToken", newUserID, newUserName, newToken, extendString);
	}

	public override void OnPaySuccess(string orderId)
	{
		CallMethod("OnPaySuccess", orderId);
	}

	public override void OnPayFailure(string errorCode, string orderId, string message)
	{
		CallMethod("OnPayFailure", errorCode, orderId, message);
	}

	public override void OnPayAbort(string orderId)
	{
		CallMethod("OnPayAbort", orderId);
	}

	public override void OnPayPending(string orderId)
	{
		CallMethod("OnPayPending", orderId);
	}

	public override void OnPayGspNotInit(string orderId)
	{
		CallMethod("OnPayGspNotInit", orderId);
	}

	public override void OnPayWithForbiddenCurrency(string orderId)
	{
		CallMethod("OnPayWithForbiddenCurrency", orderId);
	}

	// 联动退出
	public override void OnSDKExit()
	{
		// Linked exit: the application quits at once and Lua is not consulted.
		Application.Quit();
	}

	// 不联动退出
	public override void OnNoSDKExit()
	{
		CallMethod("OnNoSDKExit");
		// By this point CallMethod has already logged the missing function. This branch then shows
		// an Ok dialog whose confirm button quits the application.
		if (luaClassIntance == null || luaClassIntance["OnNoSDKExit"] == null)
		{
			// 如果LUA层没有实现，显示退出对话框
			BasicTipWindow.ShowDialog(BasicTipWindowType.Ok, string.Empty, null, BootStringTable.Get("BtnQuitApp"), null, () =>
		    {
                Application.Quit();
		    }, null);
		}
	}
#endregion

	/// <summary>
	/// Returns whatever the Lua function returns, or null after logging an error when the table or
	/// the named function is absent.
	/// </summary>
	private object CallMethod(string funcName, params object[] args)
	{
		if (luaClassIntance == null)
		{
			Debug.LogError("SdkPlatformBridge lua not init");
			return null;
		}
		// The function is looked up by name on every call, so functions added to the table later
		// are picked up.
		if (luaClassIntance[funcName] != null)
		{
			return (luaClassIntance[funcName] as LuaFunction).call(args);
		}
		Debug.LogError("SdkPlatformBridge function not found :" + funcName);
		return null;
	}
}
