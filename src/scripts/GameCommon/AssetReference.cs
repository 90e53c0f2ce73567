using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SLua;
using LuaInterface;
using Json4Lua = LitJson.Json4Lua;
using System.Linq;
using System.Text;

/// <summary>
/// Members not marked DoNotToLua are exposed to Lua through SLua's binding of this class.
/// </summary>
[CustomLuaClass]
public class AssetReference
{
    /// <summary>
    /// Counter for the keys AddLoadedObject makes up when two different objects share a name and
    /// type; it starts at 1 and is pre-incremented, so the first made-up key ends in 2.
    /// </summary>
    int _LoadedInternalObjectIndex = 1;

    /// <summary>
    /// Set by SetIsDependedTarget; it keeps the bundle loaded in UnloadRawData and puts its objects
    /// in the shared static map.
    /// </summary>
    bool _IsDependTarget;
    /// <summary>
    /// Pending download; it is disposed and nulled once the bundle has been taken from it, when
    /// loading fails, or in DestroyAsset.
    /// </summary>
    WWW _WWW;
    /// <summary>
    /// Live bundle; null before loading, after UnloadRawData has fully unloaded it, and after
    /// DestroyAsset.
    /// </summary>
    AssetBundle _AssetBundle;
    /// <summary>
    /// True when the held objects are no longer backed by a bundle or by Resources: set after
    /// Unload(false) in UnloadRawData, or taken from the single-object constructor. DestroyAsset
    /// then frees them with DestroyImmediate instead of Resources.UnloadAsset.
    /// </summary>
    bool _AssetBundleRawDataUnloaded;
    /// <summary>
    /// Object returned for an empty name: the first object from LoadAllAssets, or the object passed
    /// to the single-object constructor.
    /// </summary>
    UnityEngine.Object _SingleRes;
    /// <summary>
    /// Cache filled by UnloadRawData, keyed by object name plus type name, e.g. "MainGameObject";
    /// once it is non-null, lookups are tried here first.
    /// </summary>
    Dictionary<string, UnityEngine.Object> _LoadedObjects;

    /// <summary>
    /// Changed only by ManualGrab and UnGrab; UnGrab destroys the asset when this reaches zero.
    /// </summary>
    int _ReferenceCount;
    string _AssetPath;
    AssetResourceType _MainResType;
    // whether the res bundle is ready
    bool _IsReady;
    /// <summary>
    /// Set by DestroyAsset; every precache entry point returns early once it is true.
    /// </summary>
    bool _IsUnloaded;
    /// <summary>
    /// Only the IsLoading setter changes this; while it is true, isNotUsed stays false, so UnGrab
    /// cannot destroy the asset.
    /// </summary>
    bool _IsLoading;
    /// <summary>
    /// Set when constructed with fromRemoteServer; it enables the AssetManager notifications, the
    /// local file save and the static Lua callbacks.
    /// </summary>
    bool _IsFromServer;
    /// <summary>
    /// True from the download constructor until StartWWW or DestroyAsset runs; the load coroutine
    /// waits on it.
    /// </summary>
    bool _IsRequestingWWW;
    /// <summary>
    /// Also used to create new requests on retry; when null or empty, StartWWW completes the load
    /// at once without any download.
    /// </summary>
    string _WWWUrl;

    // game object instance pool
    Dictionary<string, List<GameObject>> _InstancePool;

    // game object instantiater
    Dictionary<string, AssetGameObjectInstantiater> _GameObjectInstantiaterMap;

    // precache request list
    List<PrecacheRequest> _PrecacheRequestList;
    // how many coroutines doing the async precaching
    int _AsyncPrecaching;

    /// <summary>
    /// Created in OnLoaded for AudioOggArchive from the bundle's TextAsset bytes; after that, the
    /// bundle and single resource are released and only this remains.
    /// </summary>
    Superpowered _AudioArchive;
    /// <summary>
    /// Does not start the request; StartWWW must be called later, and until then IsRequestingWWW
    /// holds the load coroutine. The static started callback fires here for remote assets if
    /// SetLoadCallback has set it.
    /// </summary>
    [DoNotToLua]
    public AssetReference(string assetPath, AssetResourceType resType, string wwwURL, bool fromRemoteServer = false)
    {
        _IsRequestingWWW = true;
        _WWWUrl = wwwURL;
        _AssetPath = assetPath;
        _MainResType = resType;

        if (fromRemoteServer)
        {
            _IsFromServer = true;
            if (_RemoteLoadStartedCallback != null)
            {
                _RemoteLoadStartedCallback.call();
            }
        }
    }

    /// <summary>
    /// With no URL, OnLoaded(true) makes the asset ready with no bundle; otherwise a request is
    /// created and remote ones are reported to AssetManager. The requesting flag is cleared in both
    /// cases, which releases the coroutine's first wait loop.
    /// </summary>
    [DoNotToLua]
    public void StartWWW()
    {
        if (string.IsNullOrEmpty(_WWWUrl))
        {
            OnLoaded(true);
        }
        else
        {
            _WWW = new WWW(_WWWUrl);
            if (isFromServer)
            {
                AssetManager.OnRemoteAssetWWWStarted(this);
            }
        }
        _IsRequestingWWW = false;
    }

    /// <summary>
    /// Wraps an object that is already loaded: it is ready at once, with no bundle and no download.
    /// fromBundle decides how DestroyAsset frees it: DestroyImmediate when true,
    /// Resources.UnloadAsset when false.
    /// </summary>
    [DoNotToLua]
    public AssetReference(UnityEngine.Object singleResObj, string assetPath, AssetResourceType resType, bool fromBundle)
    {
        _SingleRes = singleResObj;
        _IsReady = true;
        _AssetPath = assetPath;
        _AssetBundleRawDataUnloaded = fromBundle;
        _MainResType = resType;
        _IsLoading = false;
    }

    #region read property
    /// <summary>
    /// Gets a value indicating whether this instance is ready.
    /// </summary>
    /// <value><c>true</c> if this instance is ready; otherwise, <c>false</c>.</value>
    public bool isReady { get { return _IsReady; } }
    // return true if the asset is no long used by any of the object
    public bool isNotUsed { get { return _ReferenceCount <= 0 && !_IsLoading; } }

    // return loading status
    [DoNotToLua]
    public bool IsLoading
    {
        get { return _IsLoading; }
        set { _IsLoading = value; }
    }
    // return true if the asset has been destroyed
    public bool isUnloaded { get { return _IsUnloaded; } }
    // get assetpath
    public string assetPath { get { return _AssetPath; } }

    /// <summary>
    /// Gets the asset bundle.
    /// </summary>
    /// <value>The asset bundle.</value>
    [DoNotToLua]
    public AssetBundle assetBundle { get { return _AssetBundle; } }

    /// <summary>
    /// The setter lets the retry loops in CoroutineLoadAssetBundle swap in a new request.
    /// </summary>
    public WWW www { get { return _WWW; } set { _WWW = value; } }

    public AssetResourceType mainResourceType { get { return _MainResType; } }

    [DoNotToLua]
    public bool IsRequestingWWW { get { return _IsRequestingWWW; } }
    [DoNotToLua]
    public Superpowered AudioArchive { get { return _AudioArchive; } }

    [DoNotToLua]
    public bool isFromServer { get { return _IsFromServer; } }
    #endregion

    #region global control
    /// <summary>
    /// The callbacks are static, so they are shared by every reference: started fires in the
    /// download constructor, and finished fires on the first OnLoaded call of a remote asset.
    /// Passing null turns either one off.
    /// </summary>
    public static void SetLoadCallback(LuaFunction startedFunc, LuaFunction finishedFunc)
    {
        _RemoteLoadStartedCallback = startedFunc;
        _RemoteLoadFinishedCallback = finishedFunc;
    }

    /// <summary>
    /// Manual increase Reference count
    /// </summary>
    public void ManualGrab()
    {
        // Each grab needs a matching UnGrab; the load coroutine holds one grab of its own for its
        // whole run.
        ++_ReferenceCount;
    }

    /// <summary>
    /// descrease Reference count
    /// </summary>
    public bool UnGrab()
    {
        // Example: with a count of 1 and no load in progress, the count drops to 0, the asset is
        // destroyed and false is returned; true means the asset is still alive.
        --_ReferenceCount;
        if (isNotUsed)
        {
            DestroyAsset();
            return false;
        }
        else
        {
            return true;
        }
    }

    [DoNotToLua]
    public int RefCount { get { return _ReferenceCount; } }

    /// <summary>
    /// Only the first call marks the asset ready and fires the remote notifications; later calls
    /// still try to take the bundle and build the audio archive.
    /// </summary>
    [DoNotToLua]
    public void OnLoaded(bool success)
    {
        if (!_IsReady)
        {
            _IsReady = true;

            if (isFromServer)
            {
                // Downloaded data is reported and saved locally only on success, but the finished
                // callback fires whether or not loading succeeded.
                if (_WWW != null && success)
                {
                    AssetManager.OnRemoteAssetWWWFinished(this);
                    LocalFileManager.Instance.SaveFile(_AssetPath, _WWW);
                }

                if (_RemoteLoadFinishedCallback != null)
                {
                    _RemoteLoadFinishedCallback.call();
                }
            }
        }

        // On success the WWW is disposed only when it yielded a bundle; on failure it is always
        // disposed, leaving no bundle, so later named lookups return null.
        if (_AssetBundle == null && _WWW != null)
        {
            if (success)
            {
                _AssetBundle = _WWW.assetBundle;
                if (_AssetBundle != null)
                {
                    _WWW.Dispose();
                    _WWW = null;
                }
            }
            else
            {
                _WWW.Dispose();
                _WWW = null;
            }
        }
        // LoadFromAssetBundle with a null name runs UnloadRawData and returns the first object; if
        // that is a TextAsset, its bytes start the archive load and the bundle and single resource
        // are freed.
        if (_MainResType == AssetResourceType.AudioOggArchive && _AudioArchive == null)
        {
            TextAsset archiveData = LoadFromAssetBundle(null, AssetResourceType.AudioOggArchive) as TextAsset;
            if (archiveData != null)
            {
                _AudioArchive = new Superpowered();
                _AudioArchive.StartLoad(assetPath, archiveData.bytes);

                // dispose resources
                if (_SingleRes != null)
                {
                    NGUITools.DestroyImmediate(_SingleRes);
                    _SingleRes = null;
                }
                if (_AssetBundle != null)
                {
                    _AssetBundle.Unload(true);
                    _AssetBundle = null;
                }
            }
        }
    }

    // Destroy the AssetBundle,or destroy the resource
    [DoNotToLua]
    public void DestroyAsset()
    {
        // Pooled instances and instantiaters go first; ready is forced true and unloaded is set,
        // so the precache entry points return early from now on.
        _IsRequestingWWW = false;

        _IsReady = true;
        // clear pools
        ClearGameObjectPool();

        _IsUnloaded = true;
        // Unload(true) frees every object loaded from the bundle, so the cached references are
        // only dropped here.
        if (_AssetBundle != null)
        {
            _AssetBundle.Unload(true);
            _AssetBundle = null;
            _LoadedObjects = null;
            _SingleRes = null;

        }
        else
        {
            if (_LoadedObjects != null)
            {
                // Objects kept after the bundle data was unloaded have nothing backing them, so
                // each is destroyed on its own and removed from the shared depend map so no key
                // for it is left there.
                if (_AssetBundleRawDataUnloaded)
                {
                    foreach (var pair in _LoadedObjects)
                    {
                        if (_DependTargetObjectsMap.ContainsKey(pair.Value))
                        {
                            _DependTargetObjectsMap.Remove(pair.Value);
                        }
                        NGUITools.DestroyImmediate(pair.Value);
                    }
                }
                _LoadedObjects.Clear();
                _LoadedObjects = null;
                _SingleRes = null;
            }
            else if (_SingleRes != null)
            {
                // A single resource detached from its bundle is destroyed; one loaded through
                // Resources is unloaded instead.
                if (_AssetBundleRawDataUnloaded)
                {
                    NGUITools.DestroyImmediate(_SingleRes);
                }
                else
                {
                    Resources.UnloadAsset(_SingleRes);
                }
                _SingleRes = null;
            }
            if (_AudioArchive != null)
            {
                _AudioArchive.Destroy();
                _AudioArchive = null;
            }
        }
        // Any pending download is disposed last, whichever branch ran above.
        if (_WWW != null)
        {
            _WWW.Dispose();
            _WWW = null;
        }
    }

    /// <summary>
    /// Loads the text of a text asset from the asset bundle.
    /// </summary>
    /// <returns>The asset bundle.</returns>
    /// <param name="name">Name.</param>
    public string LoadTextFromAssetBundle(string name)
    {
        // Returns an empty string, never null, when the asset is not ready or the text asset is
        // missing.
        TextAsset asset = LoadFromAssetBundle(name, AssetResourceType.TextAsset) as TextAsset;
        if (asset != null)
        {
            return asset.text;
        }
        return string.Empty;
    }

    /// <summary>
    /// Loads the asset bundle.
    /// </summary>
    /// <param name="name">Name.</param>
    /// <param name="resType">Res type.</param>
    public UnityEngine.Object LoadFromAssetBundle(string name, AssetResourceType resType)
    {
        // Order of lookup: not ready gives null; then the cache if it exists; then the live
        // bundle; otherwise null.
        if (!_IsReady)
        {
            return null;
        }
        if (_LoadedObjects != null)
        {
            if (string.IsNullOrEmpty(name))
            {
                return _SingleRes;
            }
            UnityEngine.Object res;
            // Cache keys are built from bare object names, so only the part after the last '/' is
            // used, e.g. "ui/panel/Main" becomes "Main".
            int idx = name.LastIndexOf('/');
            if (idx >= 0)
            {
                name = name.Substring(idx + 1);
            }
            // The key matches AddLoadedObject: "Main" plus GetResType(GameObject).Name gives
            // "MainGameObject". Objects stored under made-up duplicate keys cannot be found by
            // name.
            if (_LoadedObjects.TryGetValue(name + GetResType(resType).Name, out res))
            {
                return res;
            }
        }
        else
        {
            // Without a cache, only an empty-name request can be served here, from the
            // single-object constructor's resource.
            if (_SingleRes != null && string.IsNullOrEmpty(name))
            {
                return _SingleRes;
            }
        }
        // A bundle can still be held after the cache exists, when it is a depend target or holds
        // GameObjects without a SpriteStudio parts root, so cache misses fall back to it.
        if (_AssetBundle != null)
        {
            if (string.IsNullOrEmpty(name))
            {
                // An empty name on a live bundle first loads everything into the cache, then
                // returns the first object.
                this.UnloadRawData();
                return _SingleRes;
            }
            else
            {
                // Named lookups use the full path, e.g. asset path "abc", name "Main" and
                // TextAsset give "Assets/LiveData/abc/Main.bytes".
                UnityEngine.Object res = _AssetBundle.LoadAsset(GetName(name,resType));
                return res;
            }
        }
        return null;
    }

    /// <summary>
    /// The flag must be set before the cache is built: if UnloadRawData has already run, it returns
    /// at once and no objects are put in the shared map.
    /// </summary>
    public void SetIsDependedTarget()
    {
        _IsDependTarget = true;
        UnloadRawData();
    }

    /// <summary>
    /// Builds the cache once; it returns at once when there is no bundle or the cache already
    /// exists, so repeated calls do nothing.
    /// </summary>
    public void UnloadRawData()
    {
        if (_AssetBundle == null || _LoadedObjects != null)
        {
            return;
        }
        _LoadedObjects = new Dictionary<string, UnityEngine.Object>();
        UnityEngine.Object[] objects = _AssetBundle.LoadAllAssets();
        if (objects.Length > 0)
        {
            // The first loaded object becomes the empty-name result; an empty bundle leaves it
            // null.
            _SingleRes = objects[0];
        }
        else
        {
            _SingleRes = null;
        }
        bool completeUnload = true;
        foreach (UnityEngine.Object asset in objects)
        {
            // Objects already claimed by a depend target are skipped entirely: they are not cached
            // and do not affect completeUnload.
            if (_DependTargetObjectsMap.ContainsKey(asset))
            {
                continue;
            }
            if (_IsDependTarget)
            {
                _DependTargetObjectsMap.Add(asset,1);
            }
            // A GameObject with a SpriteStudio parts root also caches its materials, textures and
            // data; any other GameObject clears completeUnload, which keeps the bundle loaded.
            System.Type type = asset.GetType();
            if (type == typeof(GameObject))
            {
                Script_SpriteStudio_PartsRoot partsRoot = (asset as GameObject).GetComponent<Script_SpriteStudio_PartsRoot>();
                if (partsRoot != null)
                {
                    LoadSSFromAssetBundle(partsRoot);
                }
                else
                {
                    completeUnload = false;
                }
            }

            AddLoadedObject(asset, type.Name);
        }
        // Unload(false) drops the bundle data but keeps the loaded objects alive; it runs only for
        // non-depend targets whose GameObjects all had a parts root, and afterwards DestroyAsset
        // must free the objects one by one.
        if (!_IsDependTarget && completeUnload)
        {
            _AssetBundleRawDataUnloaded = true;
            _AssetBundle.Unload(false);
            _AssetBundle = null;
        }
    }

    /// <summary>
    /// An object already stored under its base key is ignored; a different object with the same
    /// name and type goes under a made-up key. Example: two textures named "icon" are stored as
    /// "iconTexture2D" and then "__pn_2".
    /// </summary>
    private void AddLoadedObject(UnityEngine.Object asset, string classTypeName)
    {
        string key = asset.name + classTypeName;
        string internalKey = key;
        UnityEngine.Object loadedObj = null;
        while (_LoadedObjects.TryGetValue(internalKey, out loadedObj))
        {
            if (loadedObj == asset)
            {
                return;
            }
            internalKey = "__pn_" + (++_LoadedInternalObjectIndex).ToString();
        }
        _LoadedObjects.Add(internalKey,asset);
    }

    /// <summary>
    /// Caches the parts root's non-null materials, their main textures and its referenced data, so
    /// they stay reachable through the cache after the bundle data is unloaded.
    /// </summary>
    private void LoadSSFromAssetBundle(Script_SpriteStudio_PartsRoot partsRoot)
    {
        if (partsRoot.TableMaterial != null)
        {
            foreach (var mat in partsRoot.TableMaterial)
            {
                if (mat != null)
                {
                    AddLoadedObject(mat, mat.GetType().Name);
                    Texture tex = mat.mainTexture;
                    if (tex != null)
                    {
                        AddLoadedObject(tex, tex.GetType().Name);
                    }
                }
            }
        }
        
        if (partsRoot.SpriteStudioDataReferenced != null)
        {
            AddLoadedObject(partsRoot.SpriteStudioDataReferenced, partsRoot.SpriteStudioDataReferenced.GetType().Name);
        }
    }

    /// <summary>
    /// Gets the length of the audio clip.
    /// </summary>
    /// <returns>The audio clip length.</returns>
    /// <param name="name">Name.</param>
    public float GetAudioClipLength(string name)
    {
        // Returns -1 when the clip cannot be loaded, otherwise its length in seconds.
        AudioClip clip = LoadFromAssetBundle(name, AssetResourceType.Audio) as AudioClip;
        if (clip == null)
        {
            return -1;
        }
        return clip.length;
    }

    /// <summary>
    /// Gets all name from bundle
    /// </summary>
    public string[] GetAllName()
    {
        // Works only while the bundle is held; returns null after UnloadRawData has fully unloaded
        // it or when there was none.
        if (_AssetBundle != null)
        {
            UnityEngine.Object[] objects = _AssetBundle.LoadAllAssets();
            System.Collections.Generic.List<string> lstName = new List<string>();
            foreach (UnityEngine.Object asset in objects)
            {
                lstName.Add(asset.name);
            }
            return lstName.ToArray();
        }
        return null;
    }


    /// <summary>
    /// Builds the project-relative path under Assets/LiveData from this reference's path, the asset
    /// name and the extension from GetFileExtName.
    /// </summary>
    [DoNotToLua]
    private string GetName(string path, AssetResourceType resType)
    {
        string extName = AssetReference.GetFileExtName(resType);

        string assetBundleName = "Assets/LiveData/" + _AssetPath + "/" + path + extName;

        return assetBundleName;
    }

    /// <summary>
    /// Registers at most one instantiater per name. An empty prefabName is keyed by the name
    /// derived from _AssetPath, while the prefab is fetched with the empty name, which gives the
    /// first object.
    /// </summary>
    [DoNotToLua]
    public void CheckGameObjectInstantiater<T>(string prefabName) where T : AssetGameObjectInstantiater, new()
    {
        string instantiaterName = string.IsNullOrEmpty(prefabName) ? Util.GetGameObjectNameFromPathName(_AssetPath) : prefabName;

        if (_GameObjectInstantiaterMap == null)
        {
            _GameObjectInstantiaterMap = new Dictionary<string, AssetGameObjectInstantiater>();
        }
        if (_GameObjectInstantiaterMap.ContainsKey(instantiaterName))
        {
            return;
        }
        T insObj = new T();
        insObj.PrefabName = prefabName;
        insObj.GoRes = LoadFromAssetBundle(prefabName, AssetResourceType.GameObject) as GameObject;
        _GameObjectInstantiaterMap.Add(instantiaterName, insObj);
    }

    /// <summary>
    /// Instantiates the prefab.
    /// </summary>
    public GameObject InstantiatePrefab(string prefabName)
    {
        // Uses a registered instantiater when one exists, otherwise clones the prefab from the
        // cache or bundle. It logs a warning and returns null when no prefab is found.
        string instantiaterName = string.IsNullOrEmpty(prefabName) ? Util.GetGameObjectNameFromPathName(_AssetPath) : prefabName;

        GameObject go = null;
        AssetGameObjectInstantiater instantiater = null;
        if (_GameObjectInstantiaterMap != null && _GameObjectInstantiaterMap.TryGetValue(instantiaterName, out instantiater))
        {
            go = instantiater.Instantiate();
        }
        else
        {
            go = LoadFromAssetBundle(prefabName, AssetResourceType.GameObject) as GameObject;
            if (go != null)
            {
                go = MonoBehaviour.Instantiate(go) as GameObject;
            }
        }
        if (go == null)
        {
            Debug.LogWarning(string.Format("prefab lost!!! bundle:{0}, prefabName:{1}", assetPath, prefabName));
        }
        return go;
    }

    /// <summary>
    /// While this counter is above zero, UpdatePrecache drains queued requests; the load coroutine
    /// raises it before loadFinishFunc and lowers it after its precache loop.
    /// </summary>
    [DoNotToLua]
    public void IncAsyncPrecachingCount()
    {
        ++_AsyncPrecaching;
    }

    public void DecAsyncPrecachingCount()
    {
        --_AsyncPrecaching;
    }

    /// <summary>
    /// Returns early if the asset is not ready, is unloaded, or already has a request list, which
    /// exists once any pool has been created. With a bundle, every GameObject in it is queued;
    /// without one, the prefab is looked up on disk under Application.dataPath/LiveData.
    /// </summary>
    public void PrecacheAllGameObject(int totalCount, int countPerBatch)
    {
        if (!_IsReady || _IsUnloaded || _PrecacheRequestList != null)
        {
            return;
        }
        if (_AssetBundle != null)
        {
            UnityEngine.Object[] objs = _AssetBundle.LoadAllAssets();
            if (objs != null)
            {
                foreach (var obj in objs)
                {
                    GameObject go = obj as GameObject;
                    if (go != null)
                    {
                        this.PrecacheGameObject(go.name, totalCount, countPerBatch);
                    }
                }
            }
        }
        else
        {
            try
            {
                // A single prefab file at the path is used first; otherwise the path is read as a
                // directory, and file system errors such as a missing directory are caught and
                // leave nothing queued.
                if (System.IO.File.Exists(Application.dataPath + "/LiveData/" + _AssetPath + ".prefab"))
                {
                    this.PrecacheGameObject(Util.GetGameObjectNameFromPathName(_AssetPath), totalCount, countPerBatch);
                }
                else
                {
                    var prefabs = System.IO.Directory.GetFiles(Application.dataPath + "/LiveData/" + _AssetPath);
                    foreach (var prefabPath in prefabs)
                    {
                        var prefabName = Path.GetFileName(prefabPath);
                        // Example: "Enemy.prefab" gives "Enemy"; "Enemy.prefab.meta" gives "Enemy"
                        // too, but that second call finds the pool already made and returns.
                        int index = prefabName.IndexOf(".prefab");
                        if (index > 0)
                        {
                            this.PrecacheGameObject(prefabName.Substring(0,index), totalCount, countPerBatch);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// With a bundle, a null name picks its first object; without one, the prefab is named from the
    /// asset path.
    /// </summary>
    public void PrecacheMainGameObject(int totalCount, int countPerBatch)
    {
        if (!_IsReady || _IsUnloaded || _PrecacheRequestList != null)
        {
            return;
        }
        if (_AssetBundle != null)
        {
            PrecacheGameObject(null, totalCount, countPerBatch);
        }
        else
        {
            PrecacheGameObject(Util.GetGameObjectNameFromPathName(_AssetPath), totalCount, countPerBatch);
        }
    }

    /// <summary>
    /// Splits totalCount into full batches plus a remainder, one request each. Example: total 10
    /// with 3 per batch gives three requests of 3 and one of 1; a batch size below 1 becomes 1, so
    /// total 5 gives five requests of 1.
    /// </summary>
    public void PrecacheGameObject(string prefabName,int totalCount, int countPerBatch)
    {
        if (!_IsReady || _IsUnloaded)
        {
            return;
        }
        if (countPerBatch < 1)
        {
            countPerBatch = 1;
        }
        int batchCount = totalCount / countPerBatch;
        int lastBatchInstantiateCount = totalCount - batchCount * countPerBatch;
        GameObject prefab = LoadFromAssetBundle(prefabName, AssetResourceType.GameObject) as GameObject;
        if (prefab != null)
        {
            // With no name given, the pool is keyed by the prefab's own name.
            if (string.IsNullOrEmpty(prefabName))
            {
                prefabName = prefab.name;
            }
            // SpriteStudio prefabs get an AssetGameObjectInstantier_SS, which InstantiatePrefab
            // uses when the pool is empty.
            Script_SpriteStudio_PartsRoot partRoot = prefab.GetComponent<Script_SpriteStudio_PartsRoot>();
            if (partRoot != null)
            {
                CheckGameObjectInstantiater<AssetGameObjectInstantier_SS>(prefabName);
            }
            // The pool map and request list are created together; the non-null list then makes
            // PrecacheAllGameObject and PrecacheMainGameObject return early.
            if (_InstancePool == null)
            {
                _InstancePool = new Dictionary<string, List<GameObject>>();
                _PrecacheRequestList = new List<PrecacheRequest>();
            }

            List<GameObject> goList;
            // An existing pool means this prefab has already been precached; no requests are added
            // and totalCount is ignored.
            if (_InstancePool.TryGetValue(prefabName, out goList))
            {
                return;
            }
            goList = new List<GameObject>();
            _InstancePool[prefabName] = goList;
            for (int index = 0; index < batchCount; ++index)
            {
                var request = new PrecacheRequest();
                request.count = countPerBatch;
                request.prefab = prefab;
                request.pool = goList;
                _PrecacheRequestList.Add(request);
            }
            if (lastBatchInstantiateCount > 0)
            {
                var request = new PrecacheRequest();
                request.count = lastBatchInstantiateCount;
                request.prefab = prefab;
                request.pool = goList;
                _PrecacheRequestList.Add(request);
            }
        }
    }

    /// <summary>
    /// Pops the most recently added pooled instance. An empty name becomes the path-derived name,
    /// and with no pool or an empty pool a new instance is made through InstantiatePrefab, which
    /// can return null.
    /// </summary>
    public GameObject GetPoolGameObject(string prefabName)
    {
        if (_InstancePool != null)
        {
            if (string.IsNullOrEmpty(prefabName))
            {
                prefabName = Util.GetGameObjectNameFromPathName(_AssetPath);
            }
            List<GameObject> goList;
            if (_InstancePool.TryGetValue(prefabName, out goList))
            {
                int count = goList.Count;
                if (count > 0)
                {
                    GameObject go = goList[count - 1];
                    goList.RemoveAt(count - 1);
                    return go;
                }
            }
        }
        return InstantiatePrefab(prefabName);
    }

    /// <summary>
    /// Pooled names keep the instance, moved under the shared pool root; any other instance is
    /// destroyed.
    /// </summary>
    public void RecyclePoolGameObject(string prefabName, GameObject go)
    {
        List<GameObject> goList;
        if (_InstancePool != null && _InstancePool.TryGetValue(prefabName, out goList))
        {
            go.transform.parent = AppMain.Instance.InstancePoolRoot.transform;
            goList.Add(go);
        }
        else
        {
            Util.DestroyGameObject(go);
        }
    }

    /// <summary>
    /// Destroys every pooled instance and every instantiater, then drops both maps so they are
    /// rebuilt on the next use.
    /// </summary>
    private void ClearGameObjectPool()
    {
        if (_InstancePool != null)
        {
            foreach (var pair in _InstancePool)
            {
                foreach (var go in pair.Value)
                {
                    Util.DestroyGameObject(go);
                }
            }
            _InstancePool = null;
        }
        if (_GameObjectInstantiaterMap != null)
        {
            foreach (var pair in _GameObjectInstantiaterMap)
            {
                pair.Value.Destroy();
            }
            _GameObjectInstantiaterMap = null;
        }
    }

    /// <summary>
    /// Called each frame by the load coroutine and returns true while work remains; for an audio
    /// archive it reports the archive's load progress instead.
    /// </summary>
    [DoNotToLua]
    public bool UpdatePrecache()
    {
        if (_MainResType == AssetResourceType.AudioOggArchive && _AudioArchive != null)
        {
            return _AudioArchive.UpdateLoadProgress();
        }
        if (_AsyncPrecaching > 0)
        {
            if (_PrecacheRequestList != null && _PrecacheRequestList.Count > 0)
            {
                // One request runs per call, taken from the end, so the last request queued is
                // instantiated first; each new instance goes under the pool root and into the
                // shared pool list.
                PrecacheRequest request = _PrecacheRequestList[_PrecacheRequestList.Count - 1];
                _PrecacheRequestList.RemoveAt(_PrecacheRequestList.Count - 1);
                for (int i = 0; i < request.count; ++i)
                {
                    GameObject go = MonoBehaviour.Instantiate(request.prefab) as GameObject;
                    go.transform.parent = AppMain.Instance.InstancePoolRoot.transform;
                    request.pool.Add(go);
                }
                return _PrecacheRequestList.Count > 0;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the string argument at stack index 2 and pushes nil when the text asset is missing or
    /// empty; otherwise Json4Lua.Deserialize converts the text for Lua. It reports one result in
    /// both branches.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public int LoadJsonAsLuaObject(System.IntPtr l)
    {
        string resPath = LuaDLL.lua_tostring(l, 2);
        var asset = (TextAsset)LoadFromAssetBundle(resPath, AssetResourceType.TextAsset);
        if (asset == null || asset.bytes.Length == 0)
        {
            LuaDLL.lua_pushnil(l);
        }
        else
        {
            Json4Lua.Deserialize(l, asset.text);
        }
        return 1;
    }

    /// <summary>
    /// Loads the text asset the same way; non-empty bytes go to Util.LuaFunctionCallR with a name:
    /// the requested path, or for an empty path the single resource's name, falling back to the
    /// asset path.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    public int LoadAndRunFunctionR1(System.IntPtr l)
    {
        string resPath = LuaDLL.lua_tostring(l, 2);
        var asset = (TextAsset)LoadFromAssetBundle(resPath, AssetResourceType.TextAsset);
        if (asset == null || asset.bytes.Length == 0)
        {
            LuaDLL.lua_pushnil(l);
        }
        else
        {
            if (string.IsNullOrEmpty(resPath))
            {
                resPath = _SingleRes == null ? assetPath : _SingleRes.name;
            }
            Util.LuaFunctionCallR(asset.bytes, resPath , assetPath);
        }
        return 1;
    }

    /// <summary>
    /// One batch: count instances of prefab added to pool, which is the same list object held in
    /// _InstancePool, so GetPoolGameObject sees the new instances.
    /// </summary>
    struct PrecacheRequest
    {
        public GameObject prefab;
        public int count;
        public List<GameObject> pool;
    }

    /// <summary>
    /// Unlisted types fall back to ".bytes", the same as TextAsset, Live2D and AudioOggArchive;
    /// GetName appends the result to bundle paths.
    /// </summary>
    public static string GetFileExtName(AssetResourceType resType)
    {
        string extName;
        switch (resType)
        {
            case AssetResourceType.Texture:
                extName = ".png";
                break;
            case AssetResourceType.UIGameObject:
                extName = ".prefab";
                break;
            case AssetResourceType.GameObject:
                extName = ".prefab";
                break;
            case AssetResourceType.Live2D:
                extName = ".bytes";
                break;
            case AssetResourceType.TextAsset:
                extName = ".bytes";
                break;
            case AssetResourceType.Audio:
                extName = ".mp3";
                break;
            case AssetResourceType.AudioOggArchive:
                extName = ".bytes";
                break;
            case AssetResourceType.FontTTF:
                extName = ".ttf";
                break;
            default:
                extName = ".bytes";
                break;
        }
        return extName;
    }
    /// <summary>
    /// Its Name is appended to cache keys, so it must match the runtime type LoadAllAssets gives;
    /// for example, a texture is looked up under "Texture2D".
    /// </summary>
    public static Type GetResType(AssetResourceType resType)
    {
        switch (resType)
        {
            case AssetResourceType.Texture:
                return typeof(Texture2D);
            case AssetResourceType.UIGameObject:
                return typeof(GameObject);
            case AssetResourceType.GameObject:
                return typeof(GameObject);
            case AssetResourceType.Live2D:
                return typeof(TextAsset);
            case AssetResourceType.TextAsset:
                return typeof(TextAsset);
            case AssetResourceType.Audio:
                return typeof(AudioClip);
            case AssetResourceType.FontTTF:
                return typeof(Font);
            case AssetResourceType.AudioOggArchive:
                return typeof(TextAsset);
            default:
                return typeof(UnityEngine.Object);
        }
    }

    /// <summary>
    /// Builds a one-line listing of the main asset and each object's name and type; returns null
    /// when no bundle is held.
    /// </summary>
    private string PrintBundleAssets()
    {
        if (_AssetBundle == null)
        {
            return null;
        }
        UnityEngine.Object[] objs = _AssetBundle.LoadAllAssets();
        StringBuilder sb = new StringBuilder();
        sb.Append("assets:");
        sb.Append(" main bundle=");
        if (_AssetBundle.mainAsset != null)
        {
            sb.Append(_AssetBundle.mainAsset.name);
        }
        else
        {
            sb.Append("null");
        }
        sb.Append(" === ");
        foreach (var obj in objs)
        {
            sb.Append(obj.name);
            sb.Append(" ");
            sb.Append(obj.GetType().Name);
            sb.Append("|");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Holds its own grab for the whole run, released at the end. Phases: wait for StartWWW, wait
    /// for the download with a 50-second limit, up to two silent retries, dialog-driven retries,
    /// OnLoaded, then the precache loop and callbacks.
    /// </summary>
    [DoNotToLua]
    public static IEnumerator CoroutineLoadAssetBundle(AssetReference assetRef, BasicTipWindowType failTipWindowType, AssetLoadContext context, Action<AssetReference, AssetLoadContext> loadFinishFunc, Action<AssetReference, AssetLoadContext> preCacheFinishFunc = null)
    {
        assetRef.ManualGrab();
        float starTime = Time.realtimeSinceStartup;
        bool isOvertime = false;

        while (assetRef.IsRequestingWWW)
        {
            yield return null;
        }
        // References that are already ready, from the single-object constructor or an empty URL,
        // skip all network handling.
        if (!assetRef.isReady)
        {
            //在等待请求网络资源
            var isRetry = (failTipWindowType == BasicTipWindowType.Retry_Ignore || failTipWindowType == BasicTipWindowType.Retry_QuitApp);
            // The wait stops after 50 seconds of real time; a request that timed out is not
            // disposed before it is replaced.
            while (assetRef.www != null && !(assetRef.www.isDone))
            {
                yield return null;

                if (Time.realtimeSinceStartup - starTime > 50f)
                {
                    isOvertime = true;
                    break;
                }
            }
            int _LoadAssetTipHandle = -1;
            int retryCount = 0;
            // Example: the first attempt fails, retry 1 fails, retry 2 fails; retryCount is then 2
            // and control passes to the dialog loop.
            while ((isOvertime || (assetRef.www != null && !string.IsNullOrEmpty(assetRef.www.error))) && retryCount < 2)
            {
                if (assetRef.www != null)
                {
                    if (!isOvertime)
                    {
                        assetRef.www.Dispose();
                    }
                    assetRef.www = null;
                }
                yield return new WaitForSeconds(0.5f);
                retryCount++;

                isOvertime = false;
                starTime = Time.realtimeSinceStartup;
                assetRef.www = new WWW(assetRef._WWWUrl);
                while (assetRef.www != null && !assetRef.www.isDone)
                {
                    yield return null;
                    if (Time.realtimeSinceStartup - starTime > 50f)
                    {
                        isOvertime = true;
                        break;
                    }
                }
            }
            // Shows a tip window whenever none is up. OK on a retry-type window starts a new
            // download; OK on any other type, or Cancel, ends the loop with the failure still in
            // place.
            while (isOvertime || (assetRef.www != null && !string.IsNullOrEmpty(assetRef.www.error)))
            {
                if (_LoadAssetTipHandle <= 0)
                {
                    string wwwError = string.Empty;
                    if (assetRef.www != null)
                    {
                        wwwError = assetRef.www.error;
                    }
                    else
                    {
                        wwwError = "over asset load time.";
                    }
                    Debug.Log("Failed load asset_bundle www: " + assetRef._WWWUrl + " error:" + wwwError);

                    //延迟1.5秒来避免出现error深处的UserLogin的情况
                    yield return new WaitForSeconds(1.5f);
                    // If another dialog is open, no tip is shown on this pass; after it closes,
                    // retry is forced on, so OK on a later tip downloads again.
                    if (BasicTipWindow.hasAnyOpenDialog)
                    {
                        do
                        {
                            yield return null;
                        } while (BasicTipWindow.hasAnyOpenDialog);
                        isRetry = true; //关闭后，强制重连资源
                    }
                    else
                    {
                        string tipString = isOvertime ? BootStringTable.Get("NetOvertime") : BasicTipWindow.GetWWWErrorTip(wwwError);
                        _LoadAssetTipHandle = BasicTipWindow.TryShowCoroutineDialog(failTipWindowType, tipString);
                    }
                }
                if (BasicTipWindow.IsOkClicked(_LoadAssetTipHandle))
                {
                    BasicTipWindow.HideDialog(ref _LoadAssetTipHandle);
                    if (isRetry)
                    {
                        retryCount++;
                        isOvertime = false;
                        starTime = Time.realtimeSinceStartup;
						if(assetRef.www != null && !isOvertime)
                        {
                        	assetRef.www.Dispose();
						}
                        assetRef.www = new WWW(assetRef._WWWUrl);
                        while (assetRef.www != null && !assetRef.www.isDone)
                        {
                            yield return null;
                            if (Time.realtimeSinceStartup - starTime > 50f)
                            {
                                isOvertime = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (BasicTipWindow.IsCancelClicked(_LoadAssetTipHandle))
                    {
                        BasicTipWindow.HideDialog(ref _LoadAssetTipHandle);
                        break;
                    }
                    yield return null;

                    if (Time.realtimeSinceStartup - starTime > 50f)
                    {
                        isOvertime = true;
                    }
                }
            }
            // Success needs no timeout and no error on the current request; on failure OnLoaded
            // disposes the request and the asset is marked ready with no bundle.
            assetRef.OnLoaded(!isOvertime && (assetRef.www == null || string.IsNullOrEmpty(assetRef.www.error)));
        }

        // The counter goes up before loadFinishFunc, so precache requests queued in that callback
        // are drained by the loop below, one per frame.
        assetRef.IncAsyncPrecachingCount();
        loadFinishFunc(assetRef, context);
        while (assetRef.UpdatePrecache())
        {
            yield return null;
        }
        assetRef.DecAsyncPrecachingCount();

        if (preCacheFinishFunc != null)
        {
            preCacheFinishFunc(assetRef, context);
        }
        // Releases the coroutine's own grab; if no caller holds a grab, this destroys the asset.
        assetRef.UnGrab();
    }

    /// <summary>
    /// Gives a plain WWW the same timeout and dialog handling, without a reference or silent
    /// retries; finishFunc gets the last request, which is a new one after a retry, whether or not
    /// it succeeded.
    /// </summary>
    [DoNotToLua]
    public static IEnumerator CoroutineLoadWWW(WWW www, BasicTipWindowType failTipWindowType, AssetLoadContext context, Action<WWW, AssetLoadContext> finishFunc)
    {
        float starTime = Time.realtimeSinceStartup;
        bool isOvertime = false;

        while (!(www.isDone))
        {
            yield return null;
            if (Time.realtimeSinceStartup - starTime > 50f)
            {
                isOvertime = true;
                break;
            }
        }
        bool isRetry = (failTipWindowType == BasicTipWindowType.Retry_Ignore || failTipWindowType == BasicTipWindowType.Retry_QuitApp);
        int _LoadWWWTipDialogHandle = -1;
        while (isOvertime || !string.IsNullOrEmpty(www.error))
        {
            if (_LoadWWWTipDialogHandle <= 0)
            {
                string wwwError = string.Empty;
                if (www != null)
                {
                    wwwError = www.error;
                }
                else
                {
                    wwwError = "over asset load time.";
                }
                Debug.Log("Failed load www:" + www.url + "  error:" + wwwError);

                //延迟1.5秒来避免出现error深处的UserLogin的情况
                yield return new WaitForSeconds(1.5f);
                //若报错时正打开着询问窗口，则等询问窗口关闭后，强制重连
                if (BasicTipWindow.hasAnyOpenDialog)
                {
                    do
                    {
                        yield return null;
                    } while (BasicTipWindow.hasAnyOpenDialog);
                    isRetry = true; //关闭后，强制重连资源
                }
                else
                {
                    string tipString = isOvertime ? BootStringTable.Get("NetOvertime") : BasicTipWindow.GetWWWErrorTip(www.error);
                    _LoadWWWTipDialogHandle = BasicTipWindow.TryShowCoroutineDialog(failTipWindowType, tipString);
                }
            }
            if (BasicTipWindow.IsOkClicked(_LoadWWWTipDialogHandle))
            {
                BasicTipWindow.HideDialog(ref _LoadWWWTipDialogHandle);
                if (isRetry)
                {
                    starTime = Time.realtimeSinceStartup;
                    isOvertime = false;
                    // The URL is read before disposal so the new request can use it.
                    string url = www.url;
                    if (!isOvertime)
                    {
                        www.Dispose();
                    }
                    www = new WWW(url);
                    while (!(www.isDone))
                    {
                        yield return null;
                        if (Time.realtimeSinceStartup - starTime > 50f)
                        {
                            isOvertime = true;
                            break;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            else
            {
                //如果为重试资源流程时，点击取消按钮的操作介绍
                if (BasicTipWindow.IsCancelClicked(_LoadWWWTipDialogHandle))
                {
                    BasicTipWindow.HideDialog(ref _LoadWWWTipDialogHandle);
					break;
                }
                yield return null;
                if (!isOvertime && Time.realtimeSinceStartup - starTime > 50f)
                {
                    isOvertime = true;
                }
            }
        }
        finishFunc(www, context);
    }
    #endregion

    /// <summary>
    /// Set through SetLoadCallback and shared by every instance.
    /// </summary>
    static LuaFunction _RemoteLoadStartedCallback;
    static LuaFunction _RemoteLoadFinishedCallback;
    /// <summary>
    /// Shared by every instance: objects from depend-target bundles, with presence as the only
    /// meaning. UnloadRawData fills it and skips objects already in it; DestroyAsset removes the
    /// ones it destroys.
    /// </summary>
    static Dictionary<UnityEngine.Object, int> _DependTargetObjectsMap = new Dictionary<UnityEngine.Object, int>();
}
