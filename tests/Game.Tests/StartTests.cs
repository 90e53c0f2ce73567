/*
 * Boots the game the way its boot scene does, against GameServer.Program on a loopback port. The
 * tests follow start-up down each path: Lua main started and run every frame, the upgrade,
 * maintenance and network dialogs, audio, escape, shutdown, the SDK and font wrappers, the Lua
 * test suites and the story preview port. Environment variables point the app at folders under a
 * per-process temp root and at the portal URL, and Config rewrites the server's app_info.jsp
 * before each boot. The server starts once and is kept in serverUrl; Dispose clears the scene, the
 * two per-test variables and the status file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using SLua;
using UnityEngine;
using Xunit;

public class StartTests : IDisposable
{
    /// <summary>
    /// The process id keeps the folders of parallel runs apart.
    /// </summary>
    static readonly string Root = Path.Combine(Path.GetTempPath(), "start-tests-" + Environment.ProcessId);
    static readonly string ServerDir = Path.Combine(Root, "server");
    /// <summary>
    /// The status page the game requests, reached through GAME_WWW_HOSTS in the tests that set it.
    /// </summary>
    static readonly string StatusFile = Path.Combine(ServerDir, "home/server/json/id/1.html");
    static string serverUrl;

    public void Dispose()
    {
        WindowsTests.ClearScene();
        Environment.SetEnvironmentVariable("GAME_WWW_HOSTS", null);
        Environment.SetEnvironmentVariable("GAME_NETWORK_REACHABILITY", null);
        if (File.Exists(StatusFile))
        {
            File.Delete(StatusFile);
        }
    }

    /// <summary>
    /// Start records that it ran and reads the BGM volume through the binder; Update counts frames
    /// and raises fail as a Lua error when it is set; RunPreviewCommand keeps the last preview
    /// command.
    /// </summary>
    const string MainLua = @"function Get_LuaApp() return { Start = function(self) started = true bgm = AudioManager.GetVolume(AudioLayerType.BGM) end,
        Update = function(self) frames = (frames or 0) + 1 if fail then error(fail) end end, RunPreviewCommand = function(self, cmd) command = cmd end } end";

    static int FreePort()
    {
        // Port 0 lets the system pick a free port, and the listener closes again so the server can
        // take it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Without connecting: the managed HttpListener fails when a connection comes while it starts.
    static bool Listens(int port)
    {
        return Array.Exists(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners(), e => e.Port == port);
    }

    // The game server stand-in serving a folder on a port of this machine, once it listens there; its URL.
    static string Serve(string dir, int port)
    {
        Directory.CreateDirectory(dir);
        // The thread is a background one so the server cannot keep the process alive; Run waits
        // until the port shows as listening, and the short sleep gives the server time to accept.
        new Thread(() => GameServer.Program.Main(new[] { dir, port.ToString() })) { IsBackground = true }.Start();
        AssetsTests.Run(() => Listens(port));
        Thread.Sleep(50);
        return "http://127.0.0.1:" + port + "/";
    }

    // app_info.jsp with the given client version (its resource URL written with '|' for ':' as the real one), error tracking on and an empty version list.
    static void Config(string dir, string url, string version)
    {
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "app_info.jsp"), "{\"static\":\"" + url.Replace(":", "|") + "\",\"server\":\"" + url +
            "\",\"resource\":\"1\",\"version\":\"" + version + "\",\"apk_url\":\"" + url + "game.apk\",\"error_tracker\":\"true\"}");
        File.WriteAllText(Path.Combine(dir, "version.Android.1.txt"), "");
    }

    // This class's game server stand-in, started once; its URL.
    static string Server()
    {
        // Started on first use and then reused by every test in the class, on one port for the
        // whole process.
        if (serverUrl == null)
        {
            serverUrl = Serve(ServerDir, FreePort());
        }
        return serverUrl;
    }

    // The boot scene against this class's game server, whose app_info.jsp gives the server version; see Start.
    internal static GameInit Boot(string serverVersion, Func<bool> done, bool storyPreviewMode = false)
    {
        // Rewritten on every boot, so each test's server version holds for its own boot.
        Config(ServerDir, Server(), serverVersion);
        return Start(Server(), storyPreviewMode, done);
    }

    // The boot scene as the game's (UI Root with its UI camera seeing 1280x720 pixels, the preloader, GameInit) with the Lua
    // bundle in the app's own folder and no bundle loaded yet, on the given portal; runs frames until this boot's AppMain is there and done, or 10 s.
    static GameInit Start(string portal, bool storyPreviewMode, Func<bool> done, string suitsEntry = "Test/TestSuits.bytes")
    {
        // The previous scene and loaded bundles go first, so each boot starts with neither.
        WindowsTests.ClearScene();
        AssetManager.ShutDown();
        Environment.SetEnvironmentVariable("GAME_STREAMING_ASSETS_PATH", Path.Combine(Root, "app"));
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Root, "data"));
        Environment.SetEnvironmentVariable("GAME_PORTAL_URL", portal);
        // The suite entry sets suites to 'ran' on its first run and raises 'suite failed' once
        // suites is set; its name is a parameter so a bundle can lack it.
        AssetsTests.Bundle(Path.Combine(Root, "app", "unity", "lua", "lua.unity3d"),
            AssetsTests.Entry("lua/Lua", "Main.bytes", MainLua), AssetsTests.Entry("lua/Lua", suitsEntry, "suites = suites and error('suite failed') or 'ran'"));
        Camera cam = new GameObject("Camera").AddComponent<Camera>();
        cam.transform.parent = new GameObject("UI Root").AddComponent<UIRoot>().transform;
        cam.orthographic = true;
        cam.orthographicSize = 1f;
        cam.nearClipPlane = -10f;
        cam.farClipPlane = 10f;
        cam.gameObject.AddComponent<UICamera>();
        var go = new GameObject("GameInit");
        // GameInit stays inactive until its fields are set, so its startup sees the bridge, the
        // preview flag and the preloader.
        go.SetActive(false);
        GameInit init = go.AddComponent<GameInit>();
        init.sdkPlatformBridge = go.AddComponent<SdkPlatformBridge>();
        init.storyPreviewMode = storyPreviewMode;
        init.PreloaderWindow = new GameObject("PreloaderWindow");
        new GameObject("Bg").AddComponent<UITexture>().transform.parent = init.PreloaderWindow.transform;
        go.SetActive(true);
        // The loop ends when AppMain holds this GameInit and done holds, or after 10 s; init is
        // returned either way, so a timeout shows in the test's own asserts. The 5 ms sleeps let
        // the server thread and file reads progress.
        for (DateTime end = DateTime.Now.AddSeconds(10); !(AppMain.Instance != null && AppMain.Instance.AppHolder == init && done()) && DateTime.Now < end; Thread.Sleep(5))
        {
            PlayerLoop.Step();
        }
        return init;
    }

    // The booted game's Lua.
    static LuaState BootLua()
    {
        Boot(NativeUtils.BundleVersion(), () => AppMain.LuaServer != null);
        return AppMain.LuaServer.luaState;
    }

    static BasicTipWindow Dialog()
    {
        return GameObject.Find("UI Root").GetComponentInChildren<BasicTipWindow>();
    }

    static string Text(BasicTipWindow win, string path)
    {
        return win.transform.Find(path).GetComponent<UILabel>().text;
    }

    // What the game writes to the console (Debug.Log and LogError, the game server's requests) while the action runs.
    static string Console(Action action)
    {
        // Both streams go to one writer, and the finally restores them even if the action throws.
        TextWriter console = System.Console.Out;
        TextWriter errors = System.Console.Error;
        var written = new StringWriter();
        System.Console.SetOut(written);
        System.Console.SetError(written);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
            System.Console.SetError(errors);
        }
        return written.ToString();
    }

    [Fact]
    public void BootFetchesTheConfigStartsLuaMainWhichReachesCSharpAndRunsItEachFrame()
    {
        // frames being set means Update has run at least once after Start.
        GameInit init = Boot(NativeUtils.BundleVersion(), () => AppMain.LuaServer != null && AppMain.LuaServer.luaState["frames"] != null);
        LuaState lua = AppMain.LuaServer.luaState;
        Assert.Equal(true, lua["started"]);
        Assert.Equal((double)AudioManager.GetVolume(AudioLayerType.BGM), lua["bgm"]);
        lua.doString("fail = 'boom'");
        // An error raised in Update surfaces on the next frame as a tracked exception; Main:2 is
        // MainLua's second line, where Update is.
        Assert.Contains("GspTracker UserTrack: exception, LuaException: Main:2: boom", Console(() => PlayerLoop.Step()));
        lua.doString("fail = nil");
        lua.doString("AppMain.Instance:SetPauseCallback(function(paused) pausedState = paused end)");
        PlayerLoop.Send("OnApplicationPause", true);
        Assert.Equal(true, lua["pausedState"]);

        // Once the first window opens, one frame removes the preloader.
        AppMain.Instance.FirstWindowOpen();
        PlayerLoop.Step();
        Assert.True(init.PreloaderWindow == null);
    }

    [Fact]
    public void AServerVersionAboveTheProgramsShowsTheUpgradeDialogWhoseOkOpensTheApkUrl()
    {
        // 99.0.0 is above the program's version, so boot stops at the upgrade dialog and Lua main
        // never starts.
        Boot("99.0.0", () => Dialog() != null);
        Assert.Equal(BootStringTable.Get("TipClientVersionLow"), Text(Dialog(), "LabelContent"));
        // Its single confirm button at x 640 opens the config's apk_url.
        Assert.Contains("Application.OpenURL: " + serverUrl + "game.apk", Console(() => NguiTests.Click(640f, 220f)));
        Assert.Null(AppMain.LuaServer);
    }

    [Fact]
    public void MaintenanceShowsTheStatusTitleAndMessageOkOpensItsUrlAndRetryAsksAgain()
    {
        // Status requests go to the test server, which serves StatusFile; the portal port given
        // below has nothing listening.
        Environment.SetEnvironmentVariable("GAME_WWW_HOSTS", "status.example=" + new Uri(Server()).Authority);
        Directory.CreateDirectory(Path.GetDirectoryName(StatusFile));
        File.WriteAllText(StatusFile, "{\"maintenance\": true, \"title\": \"Maintenance\", \"msg\": \"Back at ten\", \"okUrl\": \"http://portal.example/news\"}");
        Start("http://127.0.0.1:" + FreePort() + "/", false, () => Dialog() != null);
        BasicTipWindow first = Dialog();
        Assert.Equal(new[] { "Maintenance", "Back at ten" }, new[] { Text(first, "LabelTitle"), Text(first, "LabelContent") });

        // OK (x 490) opens okUrl and leaves the dialog up, so a second OK still finds a dialog
        // open.
        Assert.Contains("Application.OpenURL: http://portal.example/news", Console(() => NguiTests.Click(490f, 220f)));
        NguiTests.Click(490f, 220f);
        Assert.True(BasicTipWindow.hasAnyOpenDialog);
        // Retry (x 790) fetches the status again, which the server logs, and a new dialog replaces
        // the first.
        Assert.Contains("GET /home/server/json/id/1.html 200", Console(() =>
        {
            NguiTests.Click(790f, 220f);
            AssetsTests.Run(() => Dialog() != null && Dialog() != first);
        }));
        Assert.Null(AppMain.LuaServer);

        // Maintenance over, the server still down: the network dialog's OK closes it and tries again.
        File.WriteAllText(StatusFile, "{\"maintenance\": false}");
        BasicTipWindow second = Dialog();
        // With maintenance over and the portal still unreachable, retry brings up the network
        // dialog, whose single button closes it.
        NguiTests.Click(790f, 220f);
        AssetsTests.Run(() => Dialog() != null && Dialog() != second);
        BasicTipWindow network = Dialog();
        NguiTests.Click(640f, 220f);
        Assert.True(network == null);
    }

    [Fact]
    public void WithTheServerDownOrNoNetworkTheNetworkDialogComesUpAndItsButtonGoesOnToMainOnceBothAreUp()
    {
        Environment.SetEnvironmentVariable("GAME_WWW_HOSTS", "status.example=" + new Uri(Server()).Authority);
        // A free port with no server yet, so the portal fetch fails and the network dialog shows.
        int port = FreePort();
        string url = "http://127.0.0.1:" + port + "/";
        Start(url, false, () => Dialog() != null);
        Assert.Equal(BootStringTable.Get("NetNotAvailable"), Text(Dialog(), "LabelContent"));

        // A server now answers on the portal port, but with an HTML page, and the reachability
        // variable reports no network.
        Serve(Path.Combine(Root, "later"), port);
        File.WriteAllText(Path.Combine(Root, "later", "app_info.jsp"), "<html>busy</html>");
        Environment.SetEnvironmentVariable("GAME_NETWORK_REACHABILITY", "NotReachable");
        BasicTipWindow first = Dialog();
        NguiTests.Click(640f, 220f);
        AssetsTests.Run(() => Dialog() != null && Dialog() != first);
        // With reachability NotReachable, the network type reads 0.
        Assert.Equal(0, SDKUtilsWrap.GetNetWorkType());
        Environment.SetEnvironmentVariable("GAME_NETWORK_REACHABILITY", null);
        // A page that is not the config is the same dialog again.
        first = Dialog();
        NguiTests.Click(640f, 220f);
        AssetsTests.Run(() => Dialog() != null && Dialog() != first);
        // A real config with the program's version lets the next retry go on to Lua main.
        Config(Path.Combine(Root, "later"), url, NativeUtils.BundleVersion());
        NguiTests.Click(640f, 220f);
        AssetsTests.Run(() => AppMain.LuaServer != null);
        Assert.Equal(true, AppMain.LuaServer.luaState["started"]);
    }

    [Fact]
    public void LuaPlaysLoopsAndOneShotsFromABundleStopsPausesFadesAndChangesVolume()
    {
        // WAV data stored under .mp3 names: the BGM lasts 2 s, the SE 0.1 s and the voice 1 s.
        AssetsTests.Bundle(Path.Combine(Root, "app", "unity", "sound", "test.unity3d"), ("Assets/LiveData/sound/test/bgm01.mp3", AudioTests.Wav(2f)),
            ("Assets/LiveData/sound/test/se01.mp3", AudioTests.Wav(0.1f)), ("Assets/LiveData/sound/test/voice01.mp3", AudioTests.Wav(1f)));
        LuaState lua = BootLua();
        lua.doString("AssetManager.AsyncLoadAssetBundle('sound/test', function(r) r:ManualGrab() snd = r end)");
        AssetsTests.Run(() => lua["snd"] != null);
        Assert.Equal(new object[] { 2.0, true, 0.5 }, lua.doString(@"
            bgm = AudioManager.PlayLoop('bgm', snd, 'bgm01', AudioLayerType.BGM, false, 1, 0)
            AudioManager.PlayOnce('se', snd, 'se01', AudioLayerType.SE, false, 1, 0)
            AudioManager.PlayOnce('voice', snd, 'voice01', AudioLayerType.Voice, false, 1, 0)
            AudioManager.SetVolume(AudioLayerType.BGM, 0.5)
            return AudioManager.GetAudioLength(bgm), AudioManager.IsPlayingLayer(AudioLayerType.SE), AudioManager.GetVolume(AudioLayerType.BGM)"));
        AudioSource bgm = AudioManager.Instance.GetAudioSourceByKey("bgm", AudioLayerType.BGM);
        Assert.Equal(0.5f, bgm.volume, 3);
        const string Playing = "return AudioManager.IsPlayingLayer(AudioLayerType.SE), AudioManager.IsPlayingLayer(AudioLayerType.Voice), AudioManager.IsPlayingLayer(AudioLayerType.BGM)";
        // After 0.5 s the 0.1 s SE has ended, while the 1 s voice and the looping BGM play on.
        PlayerLoop.Step(0.5f);
        Assert.Equal(new object[] { false, true, true }, lua.doString(Playing));
        lua.doString("AudioManager.StopByKey('voice') AudioManager.PausLayer(AudioLayerType.BGM)");
        Assert.Equal(new object[] { false, false, false }, lua.doString(Playing));
        // A sound played on the paused layer takes a free source, not the paused one, which resumes with its own clip.
        lua.doString("AudioManager.PlayOnce('jingle', snd, 'se01', AudioLayerType.BGM, false, 1, 0) AudioManager.ResumeLayer(AudioLayerType.BGM)");
        Assert.Equal(new object[] { false, false, true }, lua.doString(Playing));
        Assert.Equal("bgm01", bgm.clip.name);
        lua.doString("AudioManager.StopByLayer(AudioLayerType.BGM)");
        // The BGM does not stop at once: it still plays right after the call and stops later.
        Assert.True(bgm.isPlaying);
        AssetsTests.Run(() => !bgm.isPlaying);
        // The BGM volume goes back to its default after the change made above.
        AudioManager.SetVolume(AudioLayerType.BGM, AudioManager.DefaultBgmVolume);
    }

    [Fact]
    public void EscapeCallsTheLuaEscapeCallbackOnceAPress()
    {
        LuaState lua = BootLua();
        lua.doString("escapes = 0 AppMain.Instance:SetEscapeKeyCallback(function() escapes = escapes + 1 end)");
        // One fed press spans two frames yet counts once, and a second press counts again, 2 in
        // all.
        Input.FeedKey(KeyCode.Escape);
        PlayerLoop.Step();
        PlayerLoop.Step();
        Input.FeedKey(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.Equal(2.0, lua["escapes"]);
    }

    [Fact]
    public void ShutdownWithoutSdkAsksAndQuits()
    {
        LuaState lua = BootLua();
        // Without an SDK, Shutdown asks with a quit dialog; its confirm at x 640 requests quit,
        // which is cleared afterwards.
        lua.doString("AppMain.Instance:Shutdown()");
        Assert.Equal(BootStringTable.Get("BtnQuitApp"), Text(Dialog(), "BtnConfirm/Label"));
        NguiTests.Click(640f, 220f);
        Assert.True(PlayerLoop.quitRequested);
        PlayerLoop.quitRequested = false;
    }

    [Fact]
    public void TrackerSdkNativeBootStringsAndFontWrappersAnswerLua()
    {
        LuaState lua = BootLua();
        GameInit init = (GameInit)AppMain.Instance.AppHolder;
        // SystemFont is cleared so the assertion shows that ReplaceSystemFont set a new one with a
        // dynamic font.
        init.SystemFont = null;
        object[] answers = (object[])lua.doString(@"UserTracker.UserPerformance(70)
            FontWrap.ReplaceSystemFont(AssetManager.LoadAssetBundleFromReplace('MRazor_HKS_Xbold', AssetResourceType.FontTTF), '')
            return SDKUtilsWrap.GetPlatform(), SDKUtilsWrap.IsUseSdkLogin(), NativeUtilsWrap.BundleVersion(), BootStringTable.Get('BtnRetry')");
        Assert.Equal(new object[] { "none", false, NativeUtils.BundleVersion(), "重试" }, answers);
        Assert.NotNull(init.SystemFont.GetComponent<UIFont>().dynamicFont);
    }

    [Fact]
    public void RunLuaTestSuitsRunsTestSuitsFromTheLuaBundleOnceAndLogsASuiteThatFailsOrIsMissingOnce()
    {
        LuaState lua = BootLua();
        RunLuaTestSuits suits = AppMain.Instance.AppHolder.gameObject.AddComponent<RunLuaTestSuits>();
        // Two frames let the component run the suite and then remove itself.
        PlayerLoop.Step();
        PlayerLoop.Step();
        Assert.Equal("ran", lua["suites"]);
        Assert.True(suits == null);

        // Run again the suite fails (suites is set); then a Lua bundle without one. Each is logged once and goes.
        string log = Console(() =>
        {
            suits = AppMain.Instance.AppHolder.gameObject.AddComponent<RunLuaTestSuits>();
            AssetsTests.Run(() => suits == null);
            // Reboots with a Lua bundle whose suite entry has another name, so Test/TestSuits
            // cannot be found.
            Start(Server(), false, () => AppMain.LuaServer != null, "Test/Other.bytes");
            suits = AppMain.Instance.AppHolder.gameObject.AddComponent<RunLuaTestSuits>();
            AssetsTests.Run(() => suits == null);
        });
        // One match each: each failure is logged once, not on every frame.
        Assert.Single(Regex.Matches(log, "suite failed"));
        Assert.Single(Regex.Matches(log, "cannot find lua file Test/TestSuits"));
    }

    [Fact]
    public void InStoryPreviewModeACommandSentOverLoopbackRunsInLua()
    {
        Boot(NativeUtils.BundleVersion(), () => AppMain.LuaServer != null, true);
        LuaState lua = AppMain.LuaServer.luaState;
        Assert.Equal(true, lua["s_storyPreviewMode"]);
        // Preview mode opens port 13000; commands end with a backtick, which is not passed on to
        // RunPreviewCommand.
        AssetsTests.Run(() => Listens(13000));
        using (var client = new TcpClient("127.0.0.1", 13000))
        {
            byte[] command = Encoding.UTF8.GetBytes("play 3`");
            client.GetStream().Write(command, 0, command.Length);
            AssetsTests.Run(() => lua["command"] != null);
            Assert.Equal("play 3", lua["command"]);
            // 'quit' makes the game close the connection, seen as the socket turning readable at
            // end of stream.
            byte[] quit = Encoding.UTF8.GetBytes("quit`");
            client.GetStream().Write(quit, 0, quit.Length);
            AssetsTests.Run(() => client.Client.Poll(0, SelectMode.SelectRead));
        }
    }

    [Fact]
    public void InStoryPreviewModeThePortListensOnLoopbackOnlyAndIsLetGoWhenThePreviewGoes()
    {
        Boot(NativeUtils.BundleVersion(), () => AppMain.LuaServer != null, true);
        AssetsTests.Run(() => Listens(13000));
        // Every listener on the port must be on a loopback address.
        Assert.All(Array.FindAll(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners(), e => e.Port == 13000),
            e => Assert.True(IPAddress.IsLoopback(e.Address)));
        // Clearing the scene lets the port go.
        WindowsTests.ClearScene();
        AssetsTests.Run(() => !Listens(13000));
    }

    [Fact]
    public void SdkCallbacksReachTheLuaBridgeAndNoSdkMeansNoLogin()
    {
        var lua = new LuaSvr().luaState;
        var bridge = new GameObject("Sdk").AddComponent<SdkPlatformBridge>();
        // The Lua class receives the SDK callbacks; with no SDK, Login reports failure and Exit
        // reports a no-SDK exit.
        bridge.SetLuaClass((LuaTable)lua.doString("return { OnLoginFailure = function() login = 'failed' end, OnNoSDKExit = function() exited = true end }"));
        SDKUtilsWrap.Login();
        SDKUtilsWrap.Exit();
        Assert.Equal("failed", lua["login"]);
        Assert.Equal(true, lua["exited"]);
    }
}
