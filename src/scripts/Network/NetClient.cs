/*
 * Keeps a NetClient singleton made by Initialize, the portal and logic URLs, and static helpers
 * that classify a WWW error text as not-found or unreachable.
 */
using System;
using UnityEngine;

public class NetClient {
    static NetClient _Instance;

    public static NetClient Instance {
        get {
            return _Instance;
        }
    }

    /// <summary>
    /// Each call replaces the instance; Instance is null until the first call.
    /// </summary>
    public static void Initialize() {
        _Instance = new NetClient();
    }

    // 入口地址：设备上写在包里，这里由环境变量 GAME_PORTAL_URL 给出
    public string PortalURL {
        get {
            return Environment.GetEnvironmentVariable("GAME_PORTAL_URL") ?? "http://127.0.0.1:8787/";
        }
    }

    public string LogicURL {
        get;
        set;
    }

    public void Update() {
    }

    public static bool IsResourceNotFound(string wwwError) {
        // Example: "404 Not Found" or "Couldn't open file …" counts as missing, while a null or
        // empty error never does.
        return !string.IsNullOrEmpty(wwwError) && (wwwError.StartsWith("404") || wwwError.StartsWith("Couldn't open file"));
    }

    // 网络不可达：设备无网络，或连不上服务器
    public static bool IsNetUnreachable(string wwwError, float timeoutMS) {
        return Application.internetReachability == NetworkReachability.NotReachable
            || (!string.IsNullOrEmpty(wwwError) && wwwError.StartsWith("Cannot"));
    }

    // 设备调用：打开系统的网络设置页
    public static void OpenOSNetSetting() {
        Debug.Log("NetClient.OpenOSNetSetting: open the OS network settings");
    }
}
