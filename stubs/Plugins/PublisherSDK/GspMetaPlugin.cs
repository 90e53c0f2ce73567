// Stand-in for the publisher's device-info plug-in (GSP): answers from this machine.
using System;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;

/// <summary>
/// Answers device and app queries from this machine: the machine name serves as udid, install key
/// and device id; one GUID made per process is the session id; IDFA is empty, root and emulator
/// checks give false and battery gives 100.
/// </summary>
public static class GspMetaPlugin
{
    static readonly string sessionId = Guid.NewGuid().ToString("N");

    public static string getUdid()
    {
        return Environment.MachineName;
    }

    public static string getDcSessionId()
    {
        return sessionId;
    }

    public static string getInstallKey()
    {
        return getUdid();
    }

    public static string getAppName()
    {
        return AppDomain.CurrentDomain.FriendlyName;
    }

    public static string getAppVersion()
    {
        return NativeUtils.BundleVersion();
    }

    public static string getDeviceId()
    {
        return getUdid();
    }

    public static string getIDFA()
    {
        return string.Empty;
    }

    public static string getMacAddress()
    {
        NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
    }

    public static bool isRootOrJailBroken()
    {
        return false;
    }

    public static bool isEmulator()
    {
        return false;
    }

    public static string getCountry()
    {
        return RegionInfo.CurrentRegion.TwoLetterISORegionName;
    }

    public static string getLanguage()
    {
        return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
    }

    public static string getCurTime()
    {
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    public static string getCurTimeZone()
    {
        return TimeZoneInfo.Local.BaseUtcOffset.TotalHours.ToString(CultureInfo.InvariantCulture);
    }

    public static string getDeviceBootTime()
    {
        return DateTime.Now.AddMilliseconds(-Environment.TickCount64).ToString("yyyy-MM-dd HH:mm:ss");
    }

    public static int getNetWorkType()
    {
        return Application.internetReachability != NetworkReachability.NotReachable && NetworkInterface.GetIsNetworkAvailable() ? 1 : 0;
    }

    public static int getBattery()
    {
        return 100;
    }

    public static string getCompleteDownloadUrl(string url)
    {
        return url;
    }
}
