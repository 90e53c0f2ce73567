using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The real boot (GameInit -> AppMain) against the game server stand-in serving a temp folder.
// The scene is cleared before and after the class, but for AudioManager's root, which lives as long as the process.
public class AssetsTests : IClassFixture<AssetsTests.Booted>
{
    /// <summary>
    /// A fresh GUID per process keeps each run in its own folder. Root/app becomes the streaming
    /// assets path, so app bundles go under app/unity, while the server serves ServerDir.
    /// </summary>
    static readonly string Root = Path.Combine(Path.GetTempPath(), "assets-tests-" + Guid.NewGuid().ToString("N"));
    static readonly string AppDir = Path.Combine(Root, "app", "unity");
    static readonly string ServerDir = Path.Combine(Root, "server");

    /// <summary>
    /// xUnit builds this once for the class and disposes it after the last test. Server files and
    /// environment variables are all set before GameInit is created, so the boot starts with
    /// everything in place.
    /// </summary>
    public class Booted : IDisposable
    {
        public Booted()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // server thread can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            Directory.CreateDirectory(ServerDir);
            File.WriteAllText(Path.Combine(ServerDir, "app_info.jsp"), "{\"static\":\"" + url + "\",\"server\":\"" + url + "\",\"resource\":\"7\",\"version\":\"" + NativeUtils.BundleVersion() + "\",\"apk_url\":\"\"}");
            // One line per bundle path with its server version. The served files are named
            // path.Android.version.unity3d, as the tests below write them.
            File.WriteAllText(Path.Combine(ServerDir, "version.Android.7.txt"), "remote/pack 3\nmissing/pack 2\nslow/pack 1\n");
            string[] serverArgs = { ServerDir, new Uri(url).Port.ToString() };
            // A background thread does not keep the test process alive once the tests end, even if
            // Main never returns.
            new Thread(() => GameServer.Program.Main(serverArgs)) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("GAME_STREAMING_ASSETS_PATH", Path.Combine(Root, "app"));
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Root, "data"));
            Environment.SetEnvironmentVariable("GAME_PORTAL_URL", url);
            // A minimal Lua bundle for the boot: Main.bytes defines Get_LuaApp, which returns an
            // empty table.
            Bundle(Path.Combine(AppDir, "lua/lua.unity3d"), Entry("lua/Lua", "Main.bytes", "function Get_LuaApp() return {} end"));

            // Clears any root objects left in the shared scene before the UI root is built.
            Dispose();
            new GameObject("Camera").AddComponent<Camera>().transform.parent = new GameObject("UI Root").AddComponent<UIRoot>().transform;
            GameInit init = new GameObject("GameInit").AddComponent<GameInit>();
            // Holds only once AppMain exists, was created by this GameInit and has its Lua server.
            // Run fails the fixture if that never happens.
            Run(() => AppMain.Instance != null && AppMain.Instance.AppHolder == init && AppMain.LuaServer != null);
        }

        public void Dispose()
        {
            // Only roots are destroyed, and their children go with them. The music root is spared
            // because it lives for the whole process.
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                if (t.parent == null && t.name != "__MusicRoot_")
                {
                    UnityEngine.Object.DestroyImmediate(t.gameObject);
                }
            }
            if (AppMain.Instance != null)
            {
                UnityEngine.Object.DestroyImmediate(AppMain.Instance.InstancePoolRoot);
            }
        }
    }

    /// <summary>
    /// Steps at most 2000 frames of 0.05 s of game time each (100 s in all). The 2 ms real sleep
    /// gives background work such as WWW downloads time to finish. The final Assert checks the
    /// condition again, so running out of frames fails the test.
    /// </summary>
    internal static void Run(Func<bool> until)
    {
        for (int i = 0; i < 2000 && !until(); i++)
        {
            PlayerLoop.Step(0.05f);
            Thread.Sleep(2);
        }
        Assert.True(until());
    }

    /// <summary>
    /// The zip is written to a .tmp file and then moved over the target, so the bundle file only
    /// appears once it is complete. Overwrite is allowed, so a test can replace a bundle in place.
    /// </summary>
    internal static void Bundle(string file, params (string name, byte[] data)[] entries)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (ZipArchive zip = ZipFile.Open(file + ".tmp", ZipArchiveMode.Create))
        {
            foreach (var e in entries)
            {
                using (Stream s = zip.CreateEntry(e.name).Open())
                {
                    s.Write(e.data, 0, e.data.Length);
                }
            }
        }
        File.Move(file + ".tmp", file, true);
    }

    /// <summary>
    /// For example, Entry("ui/shop", "names.bytes", "hello") gives the entry
    /// Assets/LiveData/ui/shop/names.bytes holding the UTF-8 bytes of hello.
    /// </summary>
    internal static (string, byte[]) Entry(string bundle, string name, string text)
    {
        return ("Assets/LiveData/" + bundle + "/" + name, Encoding.UTF8.GetBytes(text));
    }

    /// <summary>
    /// The reference is grabbed inside the callback itself; the garbage collection test shows that
    /// an ungrabbed reference gets unloaded. One more frame is stepped after the callback before
    /// the reference is returned.
    /// </summary>
    static AssetReference LoadAndGrab(string path)
    {
        AssetReference loaded = null;
        AssetManager.AsyncLoadAssetBundle(path, r => { r.ManualGrab(); loaded = r; });
        Run(() => loaded != null);
        PlayerLoop.Step(0.05f);
        return loaded;
    }

    [Fact]
    public void AppFolderBundleGivesItsPrefabTextureAndText()
    {
        // Only the PNG header fields are filled in. In a PNG, bytes 16 to 19 and 20 to 23 hold the
        // big-endian width and height, so these bytes mean 64x32.
        byte[] png = new byte[24];
        png[19] = 64;
        png[23] = 32;
        Bundle(Path.Combine(AppDir, "ui/shop.unity3d"),
            Entry("ui/shop", "ShopWindow.prefab", "{\"name\":\"ShopWindow\",\"children\":[{\"name\":\"Bg\"}]}"),
            ("Assets/LiveData/ui/shop/icon.png", png),
            Entry("ui/shop", "names.bytes", "hello"));

        // The upper-case path UI/Shop is resolved to the lower-case ui/shop bundle written in the
        // app folder.
        AssetReference shop = LoadAndGrab("UI/Shop");

        Assert.Equal("ui/shop", shop.assetPath);
        Assert.False(shop.isFromServer);
        GameObject window = shop.InstantiatePrefab("ShopWindow");
        Assert.NotNull(window.transform.Find("Bg"));
        // Assets are looked up by name without extension: icon for icon.png, names for
        // names.bytes.
        Assert.Equal(64, ((Texture2D)shop.LoadFromAssetBundle("icon", AssetResourceType.Texture)).width);
        Assert.Equal("hello", shop.LoadTextFromAssetBundle("names"));
    }

    [Fact]
    public void NewerBundleIsFetchedFromTheServerCachedAndThenTakenFromTheCache()
    {
        // Version 3 matches the remote/pack line of the version list, so the app asks the server
        // for pack.Android.3.
        string served = Path.Combine(ServerDir, "remote/pack.Android.3.unity3d");
        Bundle(served, Entry("remote/pack", "news.bytes", "v3"));

        // No app-folder copy exists, so this first load comes from the server and is written to
        // the persist folder with version 3.
        AssetReference pack = LoadAndGrab("remote/pack");
        Assert.True(pack.isFromServer);
        Assert.Equal("v3", pack.LoadTextFromAssetBundle("news"));
        Assert.True(File.Exists(AssetManager.persistDir + "remote/pack.unity3d"));
        Assert.Equal(3, LocalFileManager.Instance.GetCachedVersion("remote/pack"));

        AssetManager.UnGrabAsset(ref pack);
        // The server file is deleted, so the second load can only succeed from the persist folder
        // cache.
        File.Delete(served);
        AssetReference again = LoadAndGrab("remote/pack");
        Assert.False(again.isFromServer);
        Assert.Equal("v3", again.LoadTextFromAssetBundle("news"));
    }

    [Fact]
    public void MissingBundleShowsTheErrorDialogAndRetries()
    {
        AssetReference pack = null;
        // No missing/pack.Android.2 file exists yet, so the download fails and the load waits on
        // the error dialog without calling back.
        AssetManager.AsyncLoadAssetBundle("missing/pack", r => pack = r);
        Run(() => BasicTipWindow.hasAnyOpenDialog);
        Assert.Null(pack);

        // The file appears only now. The dialog's button then retries, and this time the retry
        // finds the bundle.
        Bundle(Path.Combine(ServerDir, "missing/pack.Android.2.unity3d"), Entry("missing/pack", "a.bytes", "found"));
        AppMain.Instance.UIRoot.GetComponentInChildren<BasicTipWindow>().OnButtonClick();
        Run(() => pack != null);
        Assert.Equal("found", pack.LoadTextFromAssetBundle("a"));
        Assert.False(BasicTipWindow.hasAnyOpenDialog);
    }

    [Fact]
    public void ABundleWhoseServerNeverAnswersEndsInTheTimeoutDialogWhoseIgnoreCachesNothing()
    {
        // This listener accepts connections but never answers, so a request sent to it hangs until
        // it times out.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        // resServerUrl points at the silent listener only while the load is started. Restoring it
        // right away keeps later tests on the real server.
        string served = AssetManager.resServerUrl;
        AssetManager.resServerUrl = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
        AssetReference pack = null;
        AssetManager.AsyncLoadAssetBundle("slow/pack", r => pack = r);
        AssetManager.resServerUrl = served;
        // Frames of 10 s of game time bring the timeout within at most 50 frames, 500 s in all.
        for (int i = 0; i < 50 && !BasicTipWindow.hasAnyOpenDialog; i++)
        {
            PlayerLoop.Step(10f);
        }
        Assert.True(BasicTipWindow.hasAnyOpenDialog);

        // Cancel on the timeout dialog ignores the failure: the load still calls back, but nothing
        // is cached (version 0).
        AppMain.Instance.UIRoot.GetComponentInChildren<BasicTipWindow>().OnBtnClickCancel();
        Run(() => pack != null);
        Assert.Equal(0, LocalFileManager.Instance.GetCachedVersion("slow/pack"));
        silent.Stop();
    }

    [Fact]
    public void AssetCollectionLoadsSeveralBundlesAndCallsBackOnce()
    {
        // Two app-folder bundles for the keys first and second. One AsyncLoad call waits for both
        // and calls back once.
        Bundle(Path.Combine(AppDir, "col/a.unity3d"), Entry("col/a", "a.bytes", "A"));
        Bundle(Path.Combine(AppDir, "col/b.unity3d"), Entry("col/b", "b.bytes", "B"));
        AssetCollection collection = new GameObject("Window").AddComponent<AssetCollection>();
        collection.assetRefKeys = new System.Collections.Generic.List<string> { "first", "second" };
        collection.assetRefPath = new System.Collections.Generic.List<string> { "col/a", "col/b" };

        AssetCollectionInstance instance = collection.CreateInstance();
        int calls = 0;
        instance.AsyncLoad(() => calls++);
        Run(() => calls > 0);
        PlayerLoop.Step(0.05f);

        Assert.Equal(1, calls);
        // AsyncLoad on an instance that is already loaded calls back again, once.
        instance.AsyncLoad(() => calls++);
        Run(() => calls > 1);
        PlayerLoop.Step(0.05f);
        Assert.Equal("A", instance.GetAssetReference("first").LoadTextFromAssetBundle("a"));
        AssetReference second = instance.GetAssetReference("second");
        Assert.Equal("B", second.LoadTextFromAssetBundle("b"));
        // Clear releases the instance's references; the second bundle, held by nothing else, ends
        // up unloaded.
        instance.Clear();
        Assert.True(second.isUnloaded);
    }

    [Fact]
    public void GarbageCollectionUnloadsBundlesNobodyHoldsAndKeepsGrabbedOnes()
    {
        // kept is grabbed while free is only loaded, so a heavy collection unloads free alone.
        Bundle(Path.Combine(AppDir, "gc/kept.unity3d"), Entry("gc/kept", "k.bytes", "kept"));
        Bundle(Path.Combine(AppDir, "gc/free.unity3d"), Entry("gc/free", "f.bytes", "free"));
        AssetReference kept = LoadAndGrab("gc/kept");
        AssetReference free = null;
        AssetManager.AsyncLoadAssetBundle("gc/free", r => free = r);
        Run(() => free != null);
        PlayerLoop.Step(0.05f);
        Assert.False(free.isUnloaded);

        AssetManager.GarbageCollection(GCLevel.Heavy, false);
        Assert.True(free.isUnloaded);
        Assert.False(kept.isUnloaded);
        Assert.Equal("kept", kept.LoadTextFromAssetBundle("k"));

        // With an extra grab, UnGrab returns true. UnGrabAsset then nulls the variable through
        // ref, and the copy in held shows the bundle was unloaded, so loading gc/kept again gives
        // a new reference.
        kept.ManualGrab();
        Assert.True(kept.UnGrab());
        AssetReference held = kept;
        AssetManager.UnGrabAsset(ref kept);
        Assert.Null(kept);
        Assert.True(held.isUnloaded);
        Assert.NotSame(held, AssetManager.LoadAssetBundle("gc/kept"));
    }

    [Fact]
    public void PrecachedPrefabsArePooledAndSpriteStudioOnesUseTheirInstantiater()
    {
        Bundle(Path.Combine(AppDir, "fx/hit.unity3d"),
            Entry("fx/hit", "spark.prefab", "{\"name\":\"spark\"}"),
            Entry("fx/hit", "anim.prefab", "{\"name\":\"anim\",\"components\":[{\"type\":\"Script_SpriteStudio_PartsRoot\"}]}"));
        Transform pool = AppMain.Instance.InstancePoolRoot.transform;
        int before = pool.childCount;
        AssetReference fx = null;
        // The prefabs are precached inside the callback. The wait below expects six new children
        // under the pool root for the two prefabs.
        AssetManager.AsyncLoadAssetBundle("fx/hit", r => { r.ManualGrab(); r.PrecacheAllGameObject(3, 2); fx = r; });
        Run(() => fx != null && pool.childCount == before + 6);

        // A pooled spark is handed out still parented to the pool. Detaching it leaves five new
        // children, and recycling it brings the count back to six.
        GameObject spark = fx.GetPoolGameObject("spark");
        Assert.Same(pool, spark.transform.parent);
        spark.transform.parent = null;
        Assert.Equal(before + 5, pool.childCount);
        fx.RecyclePoolGameObject("spark", spark);
        Assert.Equal(before + 6, pool.childCount);

        // After three anim objects have been taken, a fourth is made outside the pool root and
        // carries the SpriteStudio parts root component.
        for (int i = 0; i < 3; i++)
        {
            fx.GetPoolGameObject("anim");
        }
        GameObject extra = fx.GetPoolGameObject("anim");
        Assert.NotNull(extra.GetComponent<Script_SpriteStudio_PartsRoot>());
        Assert.NotSame(pool, extra.transform.parent);
    }

    [Fact]
    public void ReplaceResourceComesFromTheCachedBundleElseFromResources()
    {
        // A cached replace bundle in the persist folder is used first. The name TipFont is looked
        // up as the lower-case file replace/tipfont, and the reference is ready at once.
        Bundle(AssetManager.persistDir + "replace/tipfont.unity3d", ("Assets/LiveData/replace/TipFont.ttf", new byte[4]));
        AssetReference font = AssetManager.LoadAssetBundleFromReplace("TipFont", AssetResourceType.FontTTF);
        Assert.True(font.isReady);
        Assert.Equal("TipFont", ((Font)font.LoadFromAssetBundle(null, AssetResourceType.FontTTF)).name);

        // No replace bundle exists for this font, so it comes from Resources, still under its own
        // name.
        AssetReference shipped = AssetManager.LoadAssetBundleFromReplace("MRazor_HKS_Xbold", AssetResourceType.FontTTF);
        Assert.Equal("MRazor_HKS_Xbold", ((Font)shipped.LoadFromAssetBundle(null, AssetResourceType.FontTTF)).name);
    }

    [Fact]
    public void LuaReadsJsonAndRunsCodeKeptInBundles()
    {
        // Both bundles go into the persist folder's replace directory, so Lua finds them by their
        // short names.
        Bundle(AssetManager.persistDir + "replace/cfg.unity3d", Entry("replace/cfg", "cfg.bytes", "{\"a\":[1,2.5],\"b\":{\"c\":true}}"));
        Bundle(AssetManager.persistDir + "replace/code.unity3d", Entry("replace/code", "code.bytes", "return 6 * 7"));
        SLua.LuaState lua = AppMain.LuaServer.luaState;

        // cfg.a[2] is 2.5 because Lua arrays start at 1, cfg.b.c is true, and the code bundle
        // returns 6 * 7 = 42, which gives 2.5 true 42.
        object got = lua.doString(@"
            local cfg = AssetManager.LoadAssetBundleFromReplace('cfg', AssetResourceType.TextAsset):LoadJsonAsLuaObject('')
            local code = AssetManager.LoadAssetBundleFromReplace('code', AssetResourceType.TextAsset):LoadAndRunFunctionR1('')
            return cfg.a[2] .. ' ' .. tostring(cfg.b.c) .. ' ' .. code");
        Assert.Equal("2.5 true 42", got);
    }
}
