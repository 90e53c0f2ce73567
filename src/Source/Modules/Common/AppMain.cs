/*
 * Holds the application singleton, which boots the client and then drives it each frame. Start
 * sets up the UI camera, the core managers and the font, and then fetches the app configuration
 * from the portal server. After that it checks the client version, loads the Lua bundle and starts
 * the Lua app. InitializeApp has to run first, with a GameInit that also hosts every coroutine
 * started here. When the network fails or times out, a dialog appears whose retry action restarts
 * the config download. Each frame, Update pumps the asset and network managers, calls the Lua
 * Update function, passes Escape presses to Lua and releases asset load queues that were reported
 * as leaked.
 */
#region Namesapce

using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using GameDataLogic;
using SLua;

#endregion

/// <summary>
/// SLua exposes this class to Lua, and members marked DoNotToLua are left out of that binding.
/// </summary>
[CustomLuaClass]
public class AppMain {

    #region Constructors

    [DoNotToLua]
    private AppMain()
    {
    }

    #endregion

    #region Public Properties

    public void Shutdown()
    {
        SdkPlatformManager.instance.CallExit();
    }

    /// <value>The battle real time.</value>
    public float BattleRealTime 
    { 
        get 
        {
            // This uses real time since startup, which is not affected by Time.timeScale.
            return Time.realtimeSinceStartup;
        } 
    }

    ///设置手机返回键
    public void SetEscapeKeyCallback(LuaFunction func)
    {
        // Clearing the flag means a press already handled in this frame does not block the new
        // callback.
        _EscapeKeyCallback = func;
        _EscapeKeyDownProcessed = false;
    }

    public void SetPauseCallback(LuaFunction func)
    {
        _AppPauseCallback = func;
    }

    public void SetSdkLuaBridge(LuaTable luaTable)
    {
        // The table is applied only when the holder is a GameInit.
        if (_AppHolder is GameInit)
        {
            (_AppHolder as GameInit).sdkPlatformBridge.SetLuaClass(luaTable);
        }
    }

    public int GetSDKVersion()
    {
        // On the first call the value is read from Android's Build.VERSION.SDK_INT and then
        // cached; a value of zero means it has not been read yet.
        if (_SDKVersion == 0)
        {
            AndroidJavaClass cls = new AndroidJavaClass("android.os.Build$VERSION");
            _SDKVersion = cls.GetStatic<int>("SDK_INT");
            cls.Dispose();
        }
        return _SDKVersion;
    }

    [DoNotToLua]
    public LuaFunction GetPauseCallback()
    {
        return _AppPauseCallback;
    }
    #endregion

    #region Singleton Instance

    public static AppMain Instance
    {
        get
        {
            // This stays null until InitializeApp runs.
            return _Intance;
        }
    }

    [DoNotToLua]
    public static LuaSvr LuaServer
    {
        get
        {
            // This stays null until InitLua has run.
            return _Intance._LuaSvr;
        }
    }

    [DoNotToLua]
    public MonoBehaviour AppHolder
    {
        get
        {
            return _AppHolder;
        }
    }

    public bool enableDebug
    {
        get
        {
            // OnConfigLoaded sets this to true when the logic server URL points at a 10.x private
            // network address.
            return _EnableDebug;
        }
    }

    #endregion

    #region Public Attributes

    [DoNotToLua]
    public CameraController CameraController
    {
        get
        {
            return cameraController;
        }
    }

    [DoNotToLua]
    public UIRoot UIRoot
    {
        get { return _UIRoot; }
    }

    [DoNotToLua]
    public GameObject InstancePoolRoot
    {
        get { return _InstancePoolRoot; }
    }

    #endregion

    #region Static Methods

    [DoNotToLua]
    public static void InitializeApp(GameInit gameInit)
    {
        // The instance has to exist before Start runs, because Start and the steps after it reach
        // it through _Intance and Instance.
        _Intance = new AppMain();
        _Intance.Start(gameInit);

    }
    
    #endregion

    #region Public Methods
    [DoNotToLua]
    public void Destroy() {

    }

    void Start(GameInit gameInit)
    {
        _Intance._AppHolder = gameInit;

        ArrayPool.Init();

        // This root is created inactive, so anything parented under it stays hidden.
        _InstancePoolRoot = new GameObject("__InstancePoolRoot_");
        _InstancePoolRoot.SetActive(false);

        storyPreviewMode = gameInit.storyPreviewMode;

        UILabel.NeedConvertToTW = true;

        GameObject uiRoot = GameObject.Find("UI Root");
        if (uiRoot != null)
        {
            _UIRoot = uiRoot.GetComponent<UIRoot>();
        }
        Transform camTransform = uiRoot.transform.FindChild("Camera");
        _UICamera = camTransform.GetComponent<Camera>();
        // The UI camera renders only the UI layer and clears to opaque black.
        _UICamera.cullingMask = 1 << (int)SceneLayerID.UI;
        _UICamera.clearFlags = CameraClearFlags.SolidColor;
        _UICamera.backgroundColor = new Color(0, 0, 0);

        // The managers are initialized before the font is loaded through AssetManager and before
        // the config request goes out through NetClient.
        AssetManager.Initialize();
        AudioManager.Initialize();
        Live2DService.Init();

        Superpowered.Initialize();

        NetClient.Initialize();

        AssetReference assetRef = AssetManager.LoadAssetBundleFromReplace("MRazor_HKS_Xbold", AssetResourceType.FontTTF);
        // The font bundle is grabbed before it replaces the system font, and it is not released
        // here.
        assetRef.ManualGrab();
        FontWrap.ReplaceSystemFont(assetRef, string.Empty);
        // This starts the config download as a coroutine, and boot continues in OnConfigLoaded.
        LoadConfig();
    }

    void LoadConfig ()
    {
        UserTracker.UserPerformance(30);
        string url = NetClient.Instance.PortalURL + "app_info.jsp";
        Debug.Log("appInfo url" + url);

        Instance.StartCoroutine(LoadConfigFromServer());
    }

    /// <summary>
    /// Requests app_info.jsp with the platform name and checks once per frame for up to 50 seconds
    /// of real time. A timeout shows a retry dialog. A transport error, or a body that is not a
    /// JSON object, leads to the maintenance check. Otherwise each JSON value is converted to a
    /// string and passed to OnConfigLoaded.
    /// </summary>
    IEnumerator LoadConfigFromServer ()
    {
        string url = NetClient.Instance.PortalURL + "app_info.jsp?platform=" + SDKUtilsWrap.GetPlatform();
        Debug.Log("appInfo url" + url);
        WWW www = new WWW(url);

        float starTime = Time.realtimeSinceStartup;
        bool isOvertime = false;
        while (!www.isDone)
        {
            yield return null;

            // The 50 seconds are counted from the start of this coroutine, not from the last
            // frame.
            if (Time.realtimeSinceStartup - starTime > 50) 
            {
                isOvertime = true;
                break;
            }
        }
        
        Dictionary<string, object> json = null;
        if (isOvertime)
        {
            // Retry starts a fresh run of this coroutine, and the dialog's other action does
            // nothing.
            BasicTipWindow.ShowDialog(BasicTipWindowType.Ok, BootStringTable.Get("NetOvertime"), BootStringTable.Get("ErrorTitle"), null, null,
                () =>
                {
                    Instance.StartCoroutine(LoadConfigFromServer());
                    },
                () =>
                {
                    return;
                });
        }
        else if (!string.IsNullOrEmpty(www.error) || (json = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>) == null)
        {
            // 当前资源服务器挂了,直接走检查维护的代码
            string siteMsgUrl = "http://status.example/home/server/json/id/1.html";
            // The status request uses the same starTime, so it gets only what is left of the 50
            // seconds.
            WWW siteWWW = new WWW(siteMsgUrl);
            while (!siteWWW.isDone)
            {
                yield return null;
                
                if (Time.realtimeSinceStartup - starTime > 50) 
                {
                    isOvertime = true;
                    break;
                }
            }

            // Maintenance is assumed only if the status request succeeds and its JSON has
            // maintenance set to true; on a timeout or error the generic network dialog appears
            // instead.
            bool maintenance = true;
            Dictionary<string, object> siteResult = new Dictionary<string, object>();
            if (isOvertime || !string.IsNullOrEmpty(siteWWW.error))
            {
                maintenance = false;
            }else{
                siteResult = MiniJSON.Json.Deserialize(siteWWW.text) as Dictionary<string, object>;
                if (!MiniJSONUtil.GetBool(siteResult, "maintenance", false))
                {
                    maintenance = false;
                }
            }
            siteWWW.Dispose();

            if (maintenance)
            {
                // The message, title and OK target come from the status JSON, with built-in
                // fallbacks, and the second button retries the config download.
                BasicTipWindow win = BasicTipWindow.ShowDialog(BasicTipWindowType.Ok_Cancel, MiniJSONUtil.GetString(siteResult, "msg", "服务器维护中"),
                                        MiniJSONUtil.GetString(siteResult, "title", "服务器维护中"), "确定", "重试", () =>
                                        {
                                            Application.OpenURL(MiniJSONUtil.GetString(siteResult, "okUrl", "http://portal.example/"));
                                        }, () =>
                                        {
                                            Instance.StartCoroutine(LoadConfigFromServer());
                                        });
                // The dialog therefore stays on screen after OK opens the page, which leaves the
                // retry button available.
                win.OnClickOkToClose = false;
            }
            else
            {
                BasicTipWindow.ShowDialog(BasicTipWindowType.Ok, BootStringTable.Get("NetNotAvailable"), BootStringTable.Get("ErrorTitle"), null, null, 
                                             () =>
                                             {
                                                 Instance.StartCoroutine(LoadConfigFromServer());
                                             },
                                             () =>
                                             {
                                                 return;
                                             });
            }
        }
        else
        {
            Dictionary<string, string> config = new Dictionary<string, string>();

            foreach (KeyValuePair<string, object> pair in json)
            {
                // Each value goes through ToString, so the config is a flat string map.
                config.Add(pair.Key, pair.Value.ToString());
            }

            OnConfigLoaded(config);
        }
        // This runs on every path, after the dialogs have been shown or OnConfigLoaded has
        // returned.
        www.Dispose();
    }
    
    /// <summary>
    /// Reads the keys static, server, resource and version, plus apk_url when an upgrade is needed;
    /// a missing key throws KeyNotFoundException. The '|' characters in URL values are turned back
    /// into ':'.
    /// </summary>
    void OnConfigLoaded (Dictionary<string, string> config)
    {
        UserTracker.UserPerformance(40);

        AssetManager.resServerUrl = config["static"].Replace("|", ":");
        NetClient.Instance.LogicURL = config["server"].Replace("|", ":");
        // Error reporting is switched on only when error_tracker is present and equals the exact
        // string true.
        bool errorTracker = config.ContainsKey("error_tracker") && config["error_tracker"] == "true";

        CatchException catchException = ComponentUtil.GetComponent<CatchException>(_AppHolder.gameObject);
        catchException.SetSendErrorStatus(errorTracker);

        // int.Parse throws if resource is not an integer.
        LocalFileManager.Instance.Version = int.Parse(config["resource"]);

        // An outdated client stops here after the upgrade dialog is shown, and the Lua bundle is
        // never loaded.
        if (CheckBundleVersion(config) == false)
        {
            return;
        }

        _EnableDebug = NetClient.Instance.LogicURL.StartsWith("http://10.");

        // Lua loading waits until the local version file has been initialized.
        LocalFileManager.Instance.InitVersionFile(() =>
        {
            StartLoadLuaBundle();
        });

    }

    bool CheckBundleVersion(Dictionary<string, string> config)
    {
        //程序提供一个native函数获取客户端版本号
       
        string server = config["version"];
        Debug.Log(server + "  " + NativeUtils.BundleVersion());
        if (IsLowerVersion(server, NativeUtils.BundleVersion()))
        {
            string apk = config["apk_url"].Replace("|", ":");
            ShowUpgradeWindow(apk);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns true when the local version is older than the server's, comparing dot-separated
    /// parts as integers from left to right; for example, server 1.2.10 against local 1.2.9 gives
    /// true at the third part.
    /// </summary>
    bool IsLowerVersion(string server, string local)
    {
        try
        {
            string[] serSType = server.Split('.');
            string[] serStype1 = local.Split('.');

            // Any difference in the number of parts counts as outdated, whichever side is longer,
            // so 1.2 against 1.2.0 gives true.
            if (serSType.Length != serStype1.Length)
                return true;

            for (int i = 0; i < serSType.Length; i++)
            {
                int x = int.Parse(serSType[i]), y = int.Parse(serStype1[i]);

                if (x > y)
                {
                    return true;
                }
                else if (x < y)
                {
                    return false;
                }
            }
            return false;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            // When a part is not an integer, any textual difference counts as outdated.
            return server != local;
        }
    }

    void ShowUpgradeWindow (string apk)
    {
        string msg = BootStringTable.Get("TipClientVersionLow");
        // On a mobile data connection the message gets an extra line about it.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            msg += "\n" + BootStringTable.Get("TipUsingMobileNetwork");
        }

        BasicTipWindow.ShowDialog(BasicTipWindowType.Ok, msg, null, null, null, 
                                () =>
                                {
                                    // 对于生产了alone包的渠道要重定向到独立包
                                    if (SDKUtilsWrap.GetPlatform() == "he") {
                                        apk = GspMetaPlugin.getCompleteDownloadUrl(apk);
                                    }
                                    Application.OpenURL(apk);
                                }, 
                                null);
    }

    /// <summary>
    /// The bundle loads in a coroutine whose failure dialog offers retry or quit, and InitLua runs
    /// once the bundle is ready.
    /// </summary>
    void StartLoadLuaBundle()
    {
        UserTracker.UserPerformance(50);
        AssetReference assetRef = AssetManager.LoadAssetBundle("lua/Lua", AssetResourceType.Unknown);
        Instance.StartCoroutine(AssetReference.CoroutineLoadAssetBundle(assetRef, BasicTipWindowType.Retry_QuitApp, 
                                                          new AssetLoadContext( 0, null ),
                                                          (AssetReference _assetRef, AssetLoadContext context) =>
                                                          {
                                                              InitLua(_assetRef);
                                                          },
                                                          null));
    }
    /// <summary>
    /// Runs a small Lua chunk that requires Main and defines a global Main() returning
    /// Get_LuaApp(), then calls it to get the app table. If the result is not a table, the loader
    /// is cleared and the bundle released without starting anything. Otherwise the table's Update
    /// function is cached for the per-frame call, its Start method is run and, in story preview
    /// mode, a StoryPreviewMode component is given the table's RunPreviewCommand.
    /// </summary>
    [DoNotToLua]
    public void InitLua (AssetReference luaRef)
    {
        _LuaScriptManager = new LuaScriptManager();
        _LuaScriptManager.Init(luaRef);
        UserTracker.UserPerformance(60);
        _LuaSvr = _LuaScriptManager.LuaServer;

        object func;
        _LuaSvr.luaState.doBuffer(new ASCIIEncoding().GetBytes("require 'Main'\r\n\t\tfunction Main()\treturn Get_LuaApp() end"), "main", out func);
        object luaAppObject = _LuaSvr.luaState.getFunction("Main").call(null, new Type[1]{typeof(LuaTable)});
        _LuaAppObject = luaAppObject as LuaTable;

        if (_LuaAppObject == null)
        {
            Debug.LogError("Can not found Lua/Main.lua or code has error!");
            _LuaScriptManager.ClearLoader();
            AssetManager.UnGrabAsset(ref luaRef);
            return;
        }

        _MainUpdateFunc = _LuaAppObject["Update"] as LuaFunction;

        Util.LuaMethodCallV(_LuaAppObject, "Start");

        if (storyPreviewMode)
        {
            StoryPreviewMode preview = _UIRoot.gameObject.AddComponent<StoryPreviewMode>();
            LuaFunction runPreviewCommandImpl = _LuaAppObject["RunPreviewCommand"] as LuaFunction;
            preview.SetCommandExecuter(runPreviewCommandImpl, _LuaAppObject);
        }

        // The loader and the bundle are released only after Main, and everything Main requires,
        // has run.
        _LuaScriptManager.ClearLoader();

        AssetManager.UnGrabAsset(ref luaRef);
    }

    bool _IsFirstWindowOpen = true;

    /// <summary>
    /// Only the first call does anything: it destroys the preloader window and its background
    /// texture.
    /// </summary>
    [DoNotToLua]
    public void FirstWindowOpen ()
    {
        if(_IsFirstWindowOpen){

            _IsFirstWindowOpen = false;

            Texture bgTexture2D = null;
            GameObject loaderWindow = (_AppHolder as GameInit).PreloaderWindow;
            if(loaderWindow!=null)
            {

                // Destroy loaderWindow
                Transform transform = loaderWindow.transform.FindChild("Bg");
                if(transform!=null){
                    UITexture bgTexture = transform.GetComponent<UITexture>();
                    if(bgTexture != null){
                        bgTexture2D = bgTexture.mainTexture;
                        // The texture is detached before the window is destroyed, and
                        // DestroyImmediate then frees it at once.
                        bgTexture.mainTexture = null;
                    }
                }

                UnityEngine.Object.Destroy(loaderWindow);
                if(bgTexture2D != null){
                   NGUITools.DestroyImmediate(bgTexture2D);
                }
            }
        }    
    }

    [DoNotToLua]
    public void Update ()
    {
        // Each frame runs in this order: assets, network, Lua Update, the Escape key, then leaked
        // load queues.
        AssetManager.Update ();

        if(NetClient.Instance!=null)
        {
            NetClient.Instance.Update();
        }

        if (_MainUpdateFunc != null)
            _MainUpdateFunc.call(_LuaAppObject);

        // Escape is ignored while a UI press is held down.
        if(_EscapeKeyCallback != null && !UICamera.isRaycastDepressed)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                // The flag is set on the press and cleared on any later frame without a key-down,
                // so each key-down is handled once.
                if(!_EscapeKeyDownProcessed)
                {
                    _EscapeKeyDownProcessed = true;
                    _EscapeKeyCallback.call();
                }

            }else{
                _EscapeKeyDownProcessed = false;
            }

        }

        ClearLeakedAssetLoadItems();
    }

    [DoNotToLua]
    public Coroutine StartCoroutine (IEnumerator coroutine)
    {
        // Coroutines run on the holder, so they stop when its GameObject is deactivated or
        // destroyed.
        return _AppHolder.StartCoroutine(coroutine);
    }

    [DoNotToLua]
    public void StopCoroutine (Coroutine coroutine)
    {
        _AppHolder.StopCoroutine(coroutine);
    }

    static Camera _PreviewCamera;
    /// <summary>
    /// The camera is created on first use and then shared. It starts inactive, renders only the
    /// Preview layer orthographically and clears to fully transparent black.
    /// </summary>
    [DoNotToLua]
    public static Camera previewCamera {
        get {
            if(_PreviewCamera==null)
            {
                _PreviewCamera = new GameObject("__Tmp Shared Preview Camera__").AddComponent<Camera>();

                Color c;
                c.a = c.r = c.g = c.b = 0;
                _PreviewCamera.gameObject.SetActive(false);
                _PreviewCamera.clearFlags = CameraClearFlags.SolidColor;
                _PreviewCamera.backgroundColor = c;
                _PreviewCamera.cullingMask = 1 << (int)SceneLayerID.Preview;
                _PreviewCamera.orthographicSize = 1;
                // A negative near plane lets this orthographic camera see objects that sit
                // slightly behind its position.
                _PreviewCamera.nearClipPlane = -1;
                _PreviewCamera.farClipPlane = 5000;
                _PreviewCamera.orthographic = true;
                _PreviewCamera.renderingPath = RenderingPath.UsePlayerSettings;
                _PreviewCamera.transparencySortMode = TransparencySortMode.Orthographic;
            }
            return _PreviewCamera;
        } 
    }

    private LuaFunction _EscapeKeyCallback;
    ///手机返回键只被调用一次
    private bool _EscapeKeyDownProcessed = false;


    LuaFunction _AppPauseCallback;

    //0: not initialized
    int _SDKVersion = 0;

    //CameraController
    CameraController cameraController = new CameraController();


    #region Asset Leak clear

    /// <summary>
    /// Queues handed over by AddLeakedAssetLoadItem wait here until the next Update releases them;
    /// both methods lock the list itself.
    /// </summary>
    List<List<AssetLoadItem>> _LeakAssetLoadItemList = new List<List<AssetLoadItem>>();
    
    public void AddLeakedAssetLoadItem(List<AssetLoadItem> items)
    {
        lock(_LeakAssetLoadItemList)
        {
            _LeakAssetLoadItemList.Add(items);
            
            string assetPath = string.Empty;
            foreach(AssetLoadItem item in items)
            {
                // Builds the log text from the asset paths, separated by two spaces.
                assetPath += (item.ResRef.assetPath + "  ");
            }
            Debug.LogError("an AssetLoadQueue not cleared correctly." + assetPath);
        }
    }
    
    private void ClearLeakedAssetLoadItems()
    {
        lock(_LeakAssetLoadItemList)
        {
            if(_LeakAssetLoadItemList.Count>0)
            {
                foreach(List<AssetLoadItem> items in  _LeakAssetLoadItemList)
                {
                    foreach(AssetLoadItem item in items)
                    {
                        // The reference of each item is released once, and then the whole batch is
                        // dropped.
                        item.ResRef.UnGrab();
                    }
                }
                _LeakAssetLoadItemList.Clear();
            }
        }
    }

    #endregion

    #endregion

    #region Private Static
    static AppMain _Intance;

    #endregion

    #region GameObject Attributes

    MonoBehaviour _AppHolder;
    UIRoot _UIRoot;
    Camera _UICamera;

    #endregion

    #region Public Attributes
    GameObject _InstancePoolRoot;
    #endregion

    #region Private Attributes


    private LuaScriptManager _LuaScriptManager;
    private LuaSvr _LuaSvr;
    private LuaTable _LuaAppObject;
    LuaFunction _MainUpdateFunc;
    bool storyPreviewMode;

    private bool _EnableDebug;
    
    #endregion

    /// <summary>
    /// Forces a garbage collection and then blocks the calling thread for ms milliseconds; on the
    /// main thread this freezes the frame.
    /// </summary>
    public void Sleep(int ms)
    {
        GC.Collect();
        System.Threading.Thread.Sleep(ms);
    }
}
