// UnityEngine stand-in: Application, the device's paths and network state as settings (environment variables), and quitting.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        public static string dataPath
        {
            get { return Setting("GAME_DATA_PATH", Path.Combine(AppContext.BaseDirectory, "Data")); }
        }

        public static string streamingAssetsPath
        {
            get { return Setting("GAME_STREAMING_ASSETS_PATH", Path.Combine(AppContext.BaseDirectory, "StreamingAssets")); }
        }

        public static string persistentDataPath
        {
            get { return Setting("GAME_PERSISTENT_DATA_PATH", Path.Combine(AppContext.BaseDirectory, "PersistentData")); }
        }

        // The game is an Android build: AssetManager takes its Android paths and asks the server for ".Android." bundles.
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static NetworkReachability internetReachability
        {
            get { return Enum.Parse<NetworkReachability>(Setting("GAME_NETWORK_REACHABILITY", "ReachableViaLocalAreaNetwork")); }
        }

        public static void Quit()
        {
            PlayerLoop.Send("OnApplicationQuit", null);
            PlayerLoop.quitRequested = true;
        }

        /// <summary>
        /// Only logs the link; Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        // The engine hands what is logged to this event; here, the exceptions: those Debug.LogException logs, so those a script throws in a frame callback or coroutine.
        public static event LogCallback logMessageReceived;

        internal static void CallLogCallback(string condition, string stackTrace, LogType type)
        {
            if (logMessageReceived != null)
            {
                logMessageReceived(condition, stackTrace, type);
            }
        }

        static string Setting(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }
    }
}
