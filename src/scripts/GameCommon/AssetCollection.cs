/*
 * Loads a set of assets named by key. A scene component stores two parallel lists of keys and
 * paths, and each instance built from it queues one load per usable pair, then fills a
 * key-to-reference map as each load finishes. Callers run AsyncLoad, wait for its callback, then
 * look up references by key. Clear drops both the map and the queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// RefKey 是 ref path 的映射


public class Asset {
	public string Name;
	public string MD5;
	public bool Advance;
	public bool Preload;
	public int Version;
}

public class AssetCollection : MonoBehaviour {

    [SerializeField]
    public List<string> assetRefKeys;

    [SerializeField]
    public List<string> assetRefPath;

    /// <summary>
    /// Passes the component's own list objects rather than copies, so later edits to the serialized
    /// lists show in every instance made from it.
    /// </summary>
    public AssetCollectionInstance CreateInstance() {
        //创建一个实例
        return new AssetCollectionInstance (assetRefKeys, assetRefPath);
    }
}

public class AssetCollectionInstance {
    private Dictionary<string, AssetReference> _AssetRefMap = new Dictionary<string, AssetReference>();
    private List<string> assetRefKeys;
    private List<string> assetRefPath;

    ///////////////////////////////////////////////
    private AssetLoadQueue _LoadQueue;

    public AssetCollectionInstance(List<string> refKeys, List<string> refPaths)
    {
        assetRefKeys = refKeys;
        assetRefPath = refPaths;
    }

    /// <summary>
    /// Returns null when the key is unknown or its load has not finished yet.
    /// </summary>
    public AssetReference GetAssetReference(string keyName)
    {
		AssetReference val;
		_AssetRefMap.TryGetValue(keyName, out val);//输出 AssetReference

		return val;
    }

    public void AsyncLoad(Action callback)
    {
        //if有 clear 没有初始化
		if (_LoadQueue != null) {
			_LoadQueue.Clear();
			_AssetRefMap.Clear();
		} else {
			_LoadQueue = new AssetLoadQueue();
		}
        // Pairs run only to the shorter list, so 3 keys and 2 paths give 2 pairs. Pairs with an
        // empty key or path are skipped.
        int nCount = Math.Min(assetRefKeys.Count, assetRefPath.Count);
        for (int i = 0; i < nCount; ++i ) {
            string keyName  = assetRefKeys[i];
            string refPath = assetRefPath[i];
            if (! string.IsNullOrEmpty(keyName) && !string.IsNullOrEmpty(refPath))
            {
                _LoadQueue.Add(refPath, AssetResourceType.Unknown, delegate(AssetReference assetRef) {
                    AddAssetRef(keyName, assetRef);

                });
            }
        }
        _LoadQueue.AsyncLoadAll(callback);
    }

    private void AddAssetRef(string keyName, AssetReference assetRef)
    {
		if (_AssetRefMap != null) {
			assetRef.UnloadRawData ();
			// Dictionary.Add throws on a key already present, so a duplicate key in the lists
			// fails here.
			_AssetRefMap.Add (keyName, assetRef);
		}
    }

    public void Clear()
    {
		if (_AssetRefMap != null) {
			_AssetRefMap.Clear ();
			_AssetRefMap = null;
		}

		if (_LoadQueue != null) {
			_LoadQueue.Clear ();
			_LoadQueue = null;
		}
    }
}
