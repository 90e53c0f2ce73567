/*
 * Loads and caches asset bundles and tracks their use. LoadAssetBundle uses version records to
 * choose a streaming-assets, persistent-directory or remote-server URL. It then hands a new
 * AssetReference to AddAssetLoadRequest, which either starts it in one of MaxWWWCount slots or
 * queues it. The coroutine started by Initialize refills slots as downloads become ready, and it
 * holds the queue while a remote load waits for consent to use the carrier network. References
 * created here are kept in the static _AssetMap, keyed by lowercase path, which UnGrabAsset and
 * GarbageCollection prune. Initialize must run first, since it sets the paths and starts the
 * queue.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using SLua;

/// <summary>
/// 资源的读取方式通常激活以下几个优先级：
/// * 远程服务器
/// * 资源镜像持久化区域目录
/// * 应用包目录（包括包装进外壳的应用包，和外壳之外的额外资源包）
/// 
/// 访问资源的方式表象上激活几个优先级：
/// 1. 总是优先访问持久化目录区域
/// 2. 持久化目录中不存在目标文件时
///      a) 若需要从本地访问：访问应用包目录
///      b) 否则，使用需要访问的URL：通常是本地访问路径或远程访问路径
///      
/// </summary>
[CustomLuaClass]
public sealed class AssetManager {

    #region Data
    public AssetManager() {
    }

    // 静态变量
    static string _ResServerUrl = "http://127.0.0.1/kirara_assets/unity/";
    /// <summary>
    /// These stay null until Initialize runs, so the URL-building methods below depend on it having
    /// been called.
    /// </summary>
    static string _AppDataDir = null;
    static string _StreamingAssetsDir = null;
    static string _StreamingAssetsURL = null;
    static string _PersistDir = null;
    static string _PersistURL = null;

    /// <summary>
    /// Keys are lowercase asset paths; a path has at most one entry, which is why the loaders
    /// return an existing live entry before creating a new one.
    /// </summary>
    static Dictionary<string, AssetReference> _AssetMap = new Dictionary<string, AssetReference>();

    /// <summary>
    /// Once the player accepts the carrier-network dialog, this stays true for the rest of the run
    /// in the shown code, and remote loads are no longer held back.
    /// </summary>
    static bool _DownloadWithCarrierNetAccpeted = false;

    // 资源管理相关的方法
    static List<string> _TmpResourceNames = new List<string>();
    /// <summary>
    /// _GCLevel is the highest collection level still pending, and _GCFrameID is the earliest frame
    /// on which Update may run it.
    /// </summary>
    static GCLevel _GCLevel = GCLevel.None;
    static int _GCFrameID = 0;

    // 资源读取队列相关的
    const int MaxWWWCount = 4;
    /// <summary>
    /// Slots hold in-flight loads, and _CurLoadingCount should equal the number of non-null slots;
    /// requests that find no free slot wait in the queue in arrival order.
    /// </summary>
    static Queue<AssetReference> _WaitingAssetReferences = new Queue<AssetReference>();
    static AssetReference[] _LoadingAssetReferences = new AssetReference[MaxWWWCount];
    static int _CurLoadingCount = 0;
    /// <summary>
    /// This holds the Resources.UnloadUnusedAssets operation from a Heavy collection; while it is
    /// unfinished, new collections are deferred.
    /// </summary>
    static AsyncOperation _UnloadAssetAsyncOperation;

    /// <summary>
    /// 网络资源下载统计信息：杂项
    /// </summary>
    static float _Stats_WWWStartTime;
    /// <summary>
    /// Speeds are bytes per second, measured from the start of the current batch of remote
    /// downloads.
    /// </summary>
    static float _Stats_WWWDownloadSpeed;
    static int _Stats_CurFinishedRemoteBytesCount;

    static int _Stats_FinishedRemoteAssetCount;
    static int _Stats_WorkingRemoteAssetCount;

    /// <summary>
    /// These start at the opposite extremes, so the first measured speed becomes both the minimum
    /// and the maximum.
    /// </summary>
    static int _Stats_MinSpeed = int.MaxValue;
    static int _Stats_MaxSpeed = int.MinValue;
    static int _Stats_AvgSpeed = 0;

    #endregion

    #region Init/UnInit
    [DoNotToLua]
    public static void Initialize() {
        //  初始化路径相关变量
        _AppDataDir = Application.dataPath + "/";

        switch (Application.platform) {
            case RuntimePlatform.Android:
                _StreamingAssetsDir = Application.streamingAssetsPath + "/";
                _StreamingAssetsURL = _StreamingAssetsDir;
                Debug.Log("Android StreamAssetDir: " + _StreamingAssetsDir);

                _PersistDir = Application.persistentDataPath + "/unity/";
                Debug.Log("Android persistentDataPath: " + _PersistDir);
                break;

            case RuntimePlatform.IPhonePlayer:
                _StreamingAssetsDir = Application.streamingAssetsPath + "/";
                _StreamingAssetsURL = "file://" + _StreamingAssetsDir;
                Debug.Log("IOS StreamAssetDir: " + _StreamingAssetsDir);

                _PersistDir = Application.persistentDataPath + "/unity/";
                Debug.Log("IOS persistentDataPath: " + _PersistDir);
                break;

            default:
                // On other platforms, bundles are read from an AssetBundle/Android folder two
                // levels above the data path, and the persistent area is a __tmp folder beside it.
                _StreamingAssetsDir = Application.dataPath + "/../../AssetBundle/Android/";
                _StreamingAssetsURL = "file://" + _StreamingAssetsDir;
                _PersistDir = Application.dataPath + "/../__tmp/";
                break;
        }

        _PersistURL = "file://" + _PersistDir;

        // With no server URL set, remote requests fall back to the local streaming-assets URL.
        if (string.IsNullOrEmpty(_ResServerUrl)) {
            _ResServerUrl = _StreamingAssetsURL;
        }

        // The queue coroutine runs for the life of AppMain.Instance; without it, queued requests
        // would never start.
        AppMain.Instance.StartCoroutine(CoroutineAssetLoadQueue());
    }

    public static void Shutdown() {
    }
    #endregion

    #region API

    /// <summary>
    /// 本地包或本地资源存储路径
    /// </summary>
    public static string appDataDir {
        get {
            return _AppDataDir;
        }
    }

    /// <summary>
    /// 本地持久化路径
    /// </summary>
    public static string persistDir {
        get {
            return _PersistDir;
        }
    }

    public static string persistURL {
        get {
            return _PersistURL;
        }
    }

    /// <summary>
    /// 本地资源URL
    /// </summary>
    public static string streamingAssetsURL {
        get {
            return _StreamingAssetsURL;
        }
    }

    public static string streamingAssetsDir {
        get {
            return _StreamingAssetsDir;
        }
    }

    /// <summary>
    /// 远程资源访问地址
    /// </summary>
    public static string resServerUrl {
        get {
            return _ResServerUrl;
        }
        set {
            _ResServerUrl = value;
        }
    }

    /// <summary>
    /// 解除对资源的引用
    /// </summary>
    /// <param name="res"></param>
    public static void UnGrabAsset(ref AssetReference res) {
        // When UnGrab returns false, the reference is dropped from the map so the next load
        // creates a fresh one; either way, the caller's variable is cleared through ref.
        if (res != null) {
            if (!res.UnGrab()) {
                _AssetMap.Remove(res.assetPath);
            }

            res = null;
        }
    }

    public static bool IsAssetExist(string name, AssetResourceType resType) {
        // Existence is decided only by whether a version is recorded for the name; a version of 0
        // means absent, and resType is not consulted.
        int ver = LocalFileManager.Instance.GetVersion(name);
        if (ver == 0) {
            return false;
        }

        return true;
    }

    public static void ShutDown() {
        _AssetMap.Clear();
    }

    public static void Update() {
        // A deferred collection runs once its frame is reached and no asynchronous unload is still
        // in progress.
        if (_GCLevel > GCLevel.None && _GCFrameID <= Time.frameCount) {
            if (_UnloadAssetAsyncOperation == null || _UnloadAssetAsyncOperation.isDone) {
                AssetManager.GarbageCollection(_GCLevel, false);
            }
        }
    }

    public static void GarbageCollection(GCLevel level, bool delay) {

        // When deferring, only the highest requested level is kept; for example, pending Medium
        // plus a deferred Heavy request leaves Heavy pending.
        if (delay || _UnloadAssetAsyncOperation != null && !_UnloadAssetAsyncOperation.isDone) {
            if (_GCLevel < level) {
                _GCLevel = level;
            }

            return;
        }

        // The pending request is cleared only if this run covers it; a pending Heavy survives a
        // Light run and is retried by Update.
        if (_GCLevel <= level) {
            _GCLevel = GCLevel.None;
        }

        // Pushing the allowed frame one ahead stops Update from running a still-pending level in
        // the same frame as this run.
        _GCFrameID = Time.frameCount + 1;
        if (level > GCLevel.None) {
            // Names are gathered first and removed afterwards, because a Dictionary cannot be
            // changed while it is being enumerated.
            foreach (var assetPair in _AssetMap) {
                if (assetPair.Value.isNotUsed) {
                    _TmpResourceNames.Add(assetPair.Key);
                    assetPair.Value.DestroyAsset();
                }
            }

            foreach (string name in _TmpResourceNames) {
                _AssetMap.Remove(name);
            }

            _TmpResourceNames.Clear();
        }

        // Medium and above also compact UI draw calls, flush the array pool, and run a full .NET
        // and Lua collection, since the levels are compared by their order.
        if (level >= GCLevel.Medium) {
            UIDrawCall.CompactInactive();
            ArrayPool.FlushObjectPool();
            UIDrawCall.ReleaseInactive();
            GC.Collect();
            LuaInterface.LuaDLL.lua_gc(AppMain.LuaServer.luaState.L, LuaInterface.LuaGCOptions.LUA_GCCOLLECT, 0);
        }
		
        if (level >= GCLevel.Heavy) {
            // The returned operation is stored so that later calls defer until the unload
            // finishes.
            _UnloadAssetAsyncOperation = Resources.UnloadUnusedAssets();
        }
    }

    public static void TryLoadReplaceResource(string resName, LuaFunction luaFunc) {
        // The lowercased "Replace/" path becomes the version key and, through LoadAssetBundle, the
        // cache key.
        string url = ("Replace/" + resName).ToLower();
        int ver = LocalFileManager.Instance.GetVersion(url);
        // Loading happens only for a server-versioned resource whose cached version is missing or
        // different; otherwise nothing loads and luaFunc is not called.
        if (ver != LocalFileManager.STREAM_VERSION && ver != 0) {
            int cacheVer = LocalFileManager.Instance.GetCachedVersion(url);
            if (cacheVer == 0 || cacheVer != ver) {
                AssetReference assetRef = AssetManager.LoadAssetBundle(url, AssetResourceType.Unknown);
                AppMain.Instance.StartCoroutine(AssetReference.CoroutineLoadAssetBundle(
                    assetRef,
                    BasicTipWindowType.Retry_QuitApp,
                    new AssetLoadContext(),
                    delegate(AssetReference _assetRef, AssetLoadContext context) {
                        if (luaFunc != null) {
                            luaFunc.call(true);
                        }
                    },
                    null
                ));
            }
        }
    }

    /// <summary>
    /// 从本地Replace扩展目录中加载资源
    /// </summary>
    /// <param name="resName"></param>
    /// <param name="resType"></param>
    /// <returns></returns>
    public static AssetReference LoadAssetBundleFromReplace(string resName, AssetResourceType resType) {

        string url = "Replace/" + resName;
        // The cache key is lowercased, but url keeps its case for Resources.Load.
        string key = url.ToLower();

        AssetReference resRef;
        if (_AssetMap.TryGetValue(key, out resRef)) {
            if (resRef.isUnloaded) {
                _AssetMap.Remove(key);
            } else {
                return resRef;
            }
        }

        UnityEngine.Object assetObj;
        // This is a synchronous path: the bundle is read whole from the persistent directory, and
        // its main asset is taken before the bundle is unloaded with false, which keeps loaded
        // objects alive.
        string repFilePath = _PersistDir + key.ToLower() + ".unity3d";
        if (File.Exists(repFilePath)) {
            byte[] resBytes = File.ReadAllBytes(repFilePath);
            AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(resBytes);
            assetObj = bundle.mainAsset;

            resRef = new AssetReference(assetObj, key, resType, true);
            bundle.Unload(false);
        } else {
            // If there is no replacement file, the same relative path is loaded from Resources
            // with the type mapped from resType.
            assetObj = Resources.Load(url, AssetReference.GetResType(resType));
            resRef = new AssetReference(assetObj, key, resType, false);
        }

        _AssetMap.Add(key, resRef);

        return resRef;
    }

    /// <summary>
    /// 异步地加载一个资源包，资源包可以为：
    ///   * 远程的
    ///   * 本地CacheDir的
    ///   * 本地包的
    /// </summary>
    /// <param name="strAssetPath"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static AssetReference AsyncLoadAssetBundle(string strAssetPath, LuaFunction callback) {
        // This is the Lua-facing overload, which forwards the loaded reference to the Lua
        // callback.
        return AsyncLoadAssetBundle(strAssetPath, delegate(AssetReference x) {
            callback.call(x);
        });
    }

    [DoNotToLua]
    public static AssetReference AsyncLoadAssetBundle(string strAssetPath, Action<AssetReference> callback) {

        // The reference is returned at once, still loading; the callback runs when the coroutine
        // finishes, using Retry_Ignore as its tip type.
        AssetReference assetRef = LoadAssetBundle(strAssetPath, AssetResourceType.Unknown);
        AppMain.Instance.StartCoroutine(AssetReference.CoroutineLoadAssetBundle(
            assetRef,
            BasicTipWindowType.Retry_Ignore,
            new AssetLoadContext(),
            delegate(AssetReference _assetRef, AssetLoadContext context) {
                if (callback != null) {
                    callback(_assetRef);
                }
            },
            null
        ));

        return assetRef;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="strAssetPath" >相对路径</param>
    /// <returns></returns>
    public static AssetReference LoadAssetBundle(string strAssetPath, AssetResourceType resType = AssetResourceType.Unknown) {

        // Lowercasing makes "UI/Main" and "ui/main" share one map entry and one version record.
        strAssetPath = strAssetPath.ToLower();

        AssetReference assetRef;
        if (_AssetMap.TryGetValue(strAssetPath, out assetRef)) {
            if (assetRef.isUnloaded) {
                _AssetMap.Remove(strAssetPath);
            } else {
                return assetRef;
            }
        }

        int remoteVer = LocalFileManager.Instance.GetVersion(strAssetPath);
        // Streaming-version or unknown assets come from the packaged bundles under "unity/" in the
        // streaming-assets URL.
        if (remoteVer == LocalFileManager.STREAM_VERSION || remoteVer == 0) {
            assetRef = AddAssetLoadRequest(strAssetPath, resType, streamingAssetsURL + "unity/" + strAssetPath + ".unity3d", false);
        } else {
            int localVer = LocalFileManager.Instance.GetCachedVersion(strAssetPath);
            // The persistent copy is used only if its cached version matches the server's and the
            // file is actually present.
            if (localVer != 0 && remoteVer == localVer && File.Exists(_PersistDir + strAssetPath + ".unity3d")) {
                assetRef = AddAssetLoadRequest(strAssetPath, resType, persistURL + strAssetPath + ".unity3d", false);
            } else {
                // Otherwise the server copy is downloaded; for example, "ui/main" at server
                // version 5 with cached version 4 on Android yields resServerUrl +
                // "ui/main.Android.5.unity3d".
                assetRef = AddAssetLoadRequest(strAssetPath, resType, GetRemoteFileURLByVer(strAssetPath, remoteVer), fromRemoteServer: true);
            }
        }

        return assetRef;
    }

    [DoNotToLua]
    static string GetRemoteFileURLByVer(string relPath, int ver) {
        // The platform suffix keeps the iOS and Android builds of a bundle apart on the server.
        relPath = relPath + (Application.platform == RuntimePlatform.IPhonePlayer ? ".iOS" : ".Android");

        string remoteURL;
        if (ver == 0) {
            remoteURL = _ResServerUrl + relPath + ".unity3d";
        } else {
            remoteURL = _ResServerUrl + relPath + "." + ver + ".unity3d";
        }

        return remoteURL;
    }

    static AssetReference AddAssetLoadRequest(string assetPath, AssetResourceType resType, string wwwURL, bool fromRemoteServer) {
        AssetReference assetRef = new AssetReference(assetPath, resType, wwwURL, fromRemoteServer);
        // IsLoading is set before the carrier check, so PoolCanNetLoadNow tests the network
        // instead of returning early.
        assetRef.IsLoading = true;

        // Remote loads held by the carrier-network rule are queued even if a slot is free; local
        // loads start right away when a slot is available.
        if (fromRemoteServer && !PoolCanNetLoadNow(assetRef)) {
            _WaitingAssetReferences.Enqueue(assetRef);
        } else {

            if (!StartOneLoad(assetRef)) {
                _WaitingAssetReferences.Enqueue(assetRef);
            }
        }

        // The entry is registered while it is still loading, so a repeated request for the same
        // path returns this same reference.
        _AssetMap.Add(assetPath, assetRef);

        return assetRef;
    }

    static IEnumerator CoroutineAssetLoadQueue() {
        for (; ; ) {

            // 1、 检查WAP网络
            while (!PoolCanNetLoadNow(null)) {
                yield return null;
            }

            // 2、检查WWW是否完成
            if (_CurLoadingCount > 0) {
                // Each ready slot is freed and immediately refilled from the queue, so while any
                // load is running, waiting requests start only as slots finish.
                for (int i = 0; i < MaxWWWCount; ++i) {
                    var assetRef = _LoadingAssetReferences[i];
                    if (assetRef != null && assetRef.isReady) {
                        assetRef.IsLoading = false;
                        _LoadingAssetReferences[i] = null;
                        _CurLoadingCount--;

                        if (_WaitingAssetReferences.Count > 0) {
                            _CurLoadingCount++;
                            _LoadingAssetReferences[i] = _WaitingAssetReferences.Dequeue();
                            _LoadingAssetReferences[i].StartWWW();
                        }
                    }
                }
            } else if (_WaitingAssetReferences.Count > 0) {
                // With every slot idle, one waiting request is started per frame.
                StartOneLoad(_WaitingAssetReferences.Dequeue());
            }

            yield return null;
        }
    }

    [DoNotToLua]
    public static void OnRemoteAssetWWWStarted(AssetReference assetRef) {
        // The post-increment test makes only the first download of a batch reset the byte count
        // and start time.
        if (_Stats_WorkingRemoteAssetCount++ == 0) {
            _Stats_FinishedRemoteAssetCount = 0;
            _Stats_CurFinishedRemoteBytesCount = 0;

            _Stats_WWWStartTime = Time.realtimeSinceStartup;
        }
    }

    [DoNotToLua]
    public static void OnRemoteAssetWWWFinished(AssetReference assetRef) {
        _Stats_WorkingRemoteAssetCount--;
        _Stats_CurFinishedRemoteBytesCount += assetRef.www.bytesDownloaded;

        float deltaTime = Time.realtimeSinceStartup - _Stats_WWWStartTime;

        // Speed is total bytes finished in the batch divided by the time since the batch began;
        // for example, 200000 bytes in 2 s gives 100000.
        int curSpeed = Mathf.FloorToInt(_Stats_CurFinishedRemoteBytesCount / deltaTime);
        // The average halves toward each new sample; a previous average of 60000 and a new sample
        // of 100000 give 80000.
        _Stats_AvgSpeed = (curSpeed + _Stats_AvgSpeed) >> 1;
        if (curSpeed < _Stats_MinSpeed) {
            _Stats_MinSpeed = curSpeed;
        }

        if (curSpeed > _Stats_MaxSpeed) {
            _Stats_MaxSpeed = curSpeed;
        }
    }

    static bool StartOneLoad(AssetReference assetRef) {
        // The first free slot is taken, so slots fill from index 0 upward.
        if (_CurLoadingCount < AssetManager.MaxWWWCount) {
            for (int i = 0; i < MaxWWWCount; ++i) {
                if (_LoadingAssetReferences[i] == null) {
                    _CurLoadingCount++;
                    _LoadingAssetReferences[i] = assetRef;
                    assetRef.StartWWW();
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// This flag ensures only one carrier-network dialog is open at a time.
    /// </summary>
    static bool _WaitingCarrierNetTipDialog = false;

    static bool PoolCanNetLoadNow(AssetReference nextAssetRef) {
        // Called with null, the check applies to the head of the waiting queue, and an empty queue
        // always passes.
        if (nextAssetRef == null) {
            if (_WaitingAssetReferences.Count == 0) {
                return true;
            }

            nextAssetRef = _WaitingAssetReferences.Peek();
        }

        // References not marked as loading are never held back.
        if (!nextAssetRef.IsLoading) {
            return true;
        }

        // Only a carrier data connection without prior consent blocks loading; Wi-Fi or no
        // reachability passes this check.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork && !_DownloadWithCarrierNetAccpeted) {
            if (!_WaitingCarrierNetTipDialog) {
                _WaitingCarrierNetTipDialog = true;

                // The first button grants consent for the rest of the run.
                BasicTipWindow.ShowDialog(BasicTipWindowType.Ok_Cancel,
                    BootStringTable.Get("TipDownloadWithCarrierNet"), null,
                    BootStringTable.Get("BtnUseCarrierNet"), BootStringTable.Get("OpenOSNetSetting"),
                    delegate() {
                        _WaitingCarrierNetTipDialog = false;
                        _DownloadWithCarrierNetAccpeted = true;
                    }, delegate() {
                        _WaitingCarrierNetTipDialog = false;
                        NetClient.OpenOSNetSetting();
                    }
                );
            }

            return false;
        }

        return true;
    }
    #endregion
}
