/*
 * Gives Lua static native utilities: bundle version and identifier, clipboard copy, network
 * status, achievement and leaderboard reports, and social init. Most of these are forwarded to
 * NativeUtils. The resource version comes from LocalFileManager.Instance. GetCustomerAppId and
 * GetCustomerSecret return constant strings. The report methods take a Lua function and call it
 * back with the native bool result.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class NativeUtilsWrap
{
	public NativeUtilsWrap ()
	{
		
	}

	public static string GetCustomerAppId()
	{
		return "YOUR_APP_ID"; 
	}

	/*
	 * GetCustomerSecret
	 * Get customer secret
	 */
	public static string GetCustomerSecret()
	{
		return "YOUR_CUSTOMER_SECRET";
	}

	/*
	 * GetResourceVersion
	 * Get resource version
	 */
	public static int GetResourceVersion()
	{
		return LocalFileManager.Instance.Version;
	}

	/*
	 * BundleVersion
	 * Get bundle version
	 */
	public static string BundleVersion()
	{
		return NativeUtils.BundleVersion(); 
	}
	
	/*
	 * BundleIdentifier
	 * Get bundle identifier 
	 */
	public static string BundleIdentifier()
	{
		return NativeUtils.BundleIdentifier();
	}

	/*
	 * Copy to System Clipboard
	 */
	public static void CopyToClipboard(string _val){
		NativeUtils.CopyToClipboard(_val);
	}

	/// <summary>
	/// Any reachable state other than a local area network, such as carrier data, reports "3G".
	/// </summary>
	public static string GetNetworkStatus(){
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return "none";
		} else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			return "WiFi";
		} else {
			return "3G";
		}
	}
		
	/*
	* Report achievement progress
	*/
	public static void ReportProgress(string achievementID, double progress, LuaFunction luaFunction)
	{
		// The Lua function runs inside the native completion callback and receives its bool
		// result. ReportScore works the same way.
		NativeUtils.ReportProgress(achievementID, progress, (bool result) => {
			luaFunction.call(result);
		});
	}
		
	/*
	*	report score to LeaderBoard
	*/
	public static void ReportScore(long score, string board, LuaFunction luaFunction)
	{
		NativeUtils.ReportScore (score, board, (bool result) => {
			luaFunction.call(result);
		});        
	}

	public static void SocialInit()
	{
		NativeUtils.SocialInit ();
	}
}
