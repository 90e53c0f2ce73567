using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using SLua;
using UnityEngine;
using Xunit;

public class StartTests : IDisposable
{
    public void Dispose()
    {
        WindowsTests.ClearScene();
    }

    const string MainLua = "function Get_LuaApp() return { Start = function(self) started = true end, Update = function(self) frames = (frames or 0) + 1 end } end";

    // The game server: app_info.jsp with the given client version, and an empty resource version list.
    static HttpListener Serve(string version, out string url)
    {
        int port = 20000 + Environment.ProcessId % 20000;
        url = "http://127.0.0.1:" + port + "/";
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        string config = "{\"static\":\"" + url.Replace(":", "|") + "\",\"server\":\"" + url + "\",\"resource\":\"1\",\"version\":\"" + version + "\",\"apk_url\":\"" + url + "game.apk\"}";
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch (HttpListenerException) { return; }
                byte[] body = Encoding.UTF8.GetBytes(c.Request.Url.AbsolutePath.EndsWith("app_info.jsp") ? config : "");
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    // The boot scene with its Lua bundle in the app's own folder; runs frames until this boot's AppMain is done or 10 s.
    internal static GameInit Boot(string serverVersion, Func<bool> done)
    {
        string root = Path.Combine(Path.GetTempPath(), "start-tests-" + Environment.ProcessId);
        Environment.SetEnvironmentVariable("GAME_STREAMING_ASSETS_PATH", Path.Combine(root, "app"));
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(root, "data"));
        string bundle = Path.Combine(root, "app", "unity", "lua", "lua.unity3d");
        Directory.CreateDirectory(Path.GetDirectoryName(bundle));
        using (var zip = new ZipArchive(File.Create(bundle), ZipArchiveMode.Create))
        using (var w = new StreamWriter(zip.CreateEntry("Assets/LiveData/lua/Lua/Main.bytes").Open()))
        {
            w.Write(MainLua);
        }
        string url;
        using (Serve(serverVersion, out url))
        {
            Environment.SetEnvironmentVariable("GAME_PORTAL_URL", url);
            new GameObject("UI Root").AddComponent<UIRoot>();
            new GameObject("Camera").AddComponent<Camera>().transform.parent = GameObject.Find("UI Root").transform;
            var go = new GameObject("GameInit");
            go.SetActive(false);
            GameInit init = go.AddComponent<GameInit>();
            init.sdkPlatformBridge = go.AddComponent<SdkPlatformBridge>();
            init.PreloaderWindow = new GameObject("PreloaderWindow");
            new GameObject("Bg").AddComponent<UITexture>().transform.parent = init.PreloaderWindow.transform;
            go.SetActive(true);
            for (DateTime end = DateTime.Now.AddSeconds(10); !(AppMain.Instance != null && AppMain.Instance.AppHolder == init && done()) && DateTime.Now < end; Thread.Sleep(5))
            {
                PlayerLoop.Step();
            }
            return init;
        }
    }

    [Fact]
    public void BootFetchesTheConfigStartsLuaMainAndRunsItEachFrame()
    {
        GameInit init = Boot(NativeUtils.BundleVersion(), () => AppMain.Instance != null && AppMain.LuaServer != null && AppMain.LuaServer.luaState["frames"] != null);
        LuaState lua = AppMain.LuaServer.luaState;
        Assert.Equal(true, lua["started"]);
        Lua_AppMain.reg(lua.L);
        lua.doString("AppMain.Instance:SetPauseCallback(function(paused) pausedState = paused end)");
        PlayerLoop.Send("OnApplicationPause", true);
        Assert.Equal(true, lua["pausedState"]);

        AppMain.Instance.FirstWindowOpen();
        PlayerLoop.Step();
        Assert.True(init.PreloaderWindow == null);
    }

    [Fact]
    public void SdkCallbacksReachTheLuaBridgeAndNoSdkMeansNoLogin()
    {
        var lua = new LuaSvr().luaState;
        var bridge = new GameObject("Sdk").AddComponent<SdkPlatformBridge>();
        bridge.SetLuaClass((LuaTable)lua.doString("return { OnLoginFailure = function() login = 'failed' end, OnNoSDKExit = function() exited = true end }"));
        SDKUtilsWrap.Login();
        SDKUtilsWrap.Exit();
        Assert.Equal("failed", lua["login"]);
        Assert.Equal(true, lua["exited"]);
    }
}
