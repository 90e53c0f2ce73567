/*
 * Gives scripting code one static facade over two native services, and is marked CustomLuaClass
 * for the Lua binding. Account, payment, exit and user-change calls go to the SdkPlatformManager
 * singleton. Device and app metadata queries go to GspMetaPlugin. Each method forwards its
 * arguments and returns the result unchanged, and the class keeps no state of its own.
 */
using UnityEngine;
using LuaInterface;

[CustomLuaClass]
public class SDKUtilsWrap
{
    /// <summary>
    /// The singleton is read on every call rather than cached here, so the result reflects its
    /// current value.
    /// </summary>
    public static string GetPlatform()
    {
        return SdkPlatformManager.instance.platform;
    }

    public static bool IsUseSdkLogin()
    {
        return SdkPlatformManager.instance.isUseSdkLogin;
    }

    public static void Login()
    {
        SdkPlatformManager.instance.CallLogin();
    }

    public static void SwitchAccount()
    {
        SdkPlatformManager.instance.CallSwitchAccount();
    }

    /// <summary>
    /// The three arguments reach CallPay unchanged, so any checking of the product id, price or
    /// extra string falls to the caller or the manager.
    /// </summary>
    public static void Pay(string productId, int price, string extendString)
    {
        SdkPlatformManager.instance.CallPay(productId, price, extendString);
    }

    public static void Exit()
    {
        SdkPlatformManager.instance.CallExit();
    }

    public static void ChangeGameUserId(string gameUserId, string roleName)
    {
        SdkPlatformManager.instance.CallChangeGameUserId(gameUserId, roleName);
    }

    /// <summary>
    /// No metadata getter caches its result, so each Lua call reaches the plugin again.
    /// </summary>
    public static string GetUdid()
    {
        return GspMetaPlugin.getUdid();
    }

    public static string GetDcSessionId()
    {
        return GspMetaPlugin.getDcSessionId();
    }

    public static string GetInstallKey()
    {
        return GspMetaPlugin.getInstallKey();
    }

    public static string GetAppName()
    {
        return GspMetaPlugin.getAppName();
    }

    public static string GetAppVersion()
    {
        return GspMetaPlugin.getAppVersion();
    }

    public static string GetDeviceId()
    {
        return GspMetaPlugin.getDeviceId();
    }

    public static string GetIDFA()
    {
        return GspMetaPlugin.getIDFA();
    }

    public static string GetMacAddress()
    {
        return GspMetaPlugin.getMacAddress();
    }

    public static bool IsRootOrJailBroken()
    {
        return GspMetaPlugin.isRootOrJailBroken();
    }

    public static bool IsEmulator()
    {
        return GspMetaPlugin.isEmulator();
    }

    public static string GetCountry()
    {
        return GspMetaPlugin.getCountry();
    }

    public static string GetLanguage()
    {
        return GspMetaPlugin.getLanguage();
    }

    public static string GetCurTime()
    {
        return GspMetaPlugin.getCurTime();
    }

    public static string GetCurTimeZone()
    {
        return GspMetaPlugin.getCurTimeZone();
    }

    public static string GetDeviceBootTime()
    {
        return GspMetaPlugin.getDeviceBootTime();
    }

    /// <summary>
    /// The plugin's integer codes pass through as-is, and their meanings are defined there.
    /// </summary>
    public static int GetNetWorkType()
    {
        return GspMetaPlugin.getNetWorkType();
    }

    public static int GetBattery()
    {
        return GspMetaPlugin.getBattery();
    }
}
