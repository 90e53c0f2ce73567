// Stand-in for the publisher's native utilities: app version and id from settings, no clipboard or game-centre service on this device.
using System;
using UnityEngine;

public static class NativeUtils
{
    public static string BundleVersion()
    {
        return Environment.GetEnvironmentVariable("GAME_BUNDLE_VERSION") ?? "1.0.0";
    }

    public static string BundleIdentifier()
    {
        return Environment.GetEnvironmentVariable("GAME_BUNDLE_IDENTIFIER") ?? "com.ralbefen.hyrzq.client";
    }

    public static void CopyToClipboard(string text)
    {
        Debug.Log("Clipboard: " + text);
    }

    public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        callback(false);
    }

    public static void ReportScore(long score, string board, Action<bool> callback)
    {
        callback(false);
    }

    public static void SocialInit()
    {
    }
}
