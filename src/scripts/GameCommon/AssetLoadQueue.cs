/*
 * Each AsyncLoadAll call takes a new serial and counts down its own items. Completions that carry
 * an older serial are ignored, so a later AsyncLoadAll or a Clear silences loads that are still
 * running. Bundles are grabbed once per item and held until Clear releases them. A queue collected
 * with grabs still held hands those items to AppMain from its finalizer.
 */
using System;
using System.Collections.Generic;

public class AssetLoadItem {
    public string AssetPath;
    public AssetResourceType ResType;
    public AssetLoadCallback Callback;
    public AssetReference ResRef;
}

/// <summary>
/// 一组资源包的加载队列：每个包加载完回调它自己的函数，全部加载完再回调一次。
/// 队列持有每个包的引用，直到 Clear；没有 Clear 的队列由 AppMain 释放
/// </summary>
[CustomLuaClass]
public class AssetLoadQueue {
    List<AssetLoadItem> _Items = new List<AssetLoadItem>();
    int _LoadSerial;

    public void Add(string assetPath, AssetResourceType resType, AssetLoadCallback callback) {
        _Items.Add(new AssetLoadItem { AssetPath = assetPath, ResType = resType, Callback = callback });
    }

    public void AsyncLoadAll(Action callback) {
        int serial = ++_LoadSerial;
        int waiting = _Items.Count;
        if (waiting == 0) {
            if (callback != null) {
                callback();
            }
            return;
        }

        foreach (AssetLoadItem item in _Items) {
            // A ResRef that is already set was grabbed by an earlier AsyncLoadAll, so repeating
            // the call does not grab the bundle a second time.
            if (item.ResRef == null) {
                item.ResRef = AssetManager.LoadAssetBundle(item.AssetPath, item.ResType);
                item.ResRef.ManualGrab();
            }
            AssetLoadItem loadItem = item;
            AppMain.Instance.StartCoroutine(AssetReference.CoroutineLoadAssetBundle(
                item.ResRef,
                BasicTipWindowType.Retry_Ignore,
                new AssetLoadContext(serial),
                delegate(AssetReference assetRef, AssetLoadContext context) {
                    // Example: the first AsyncLoadAll uses serial 1 and a second call raises it to
                    // 2; completions carrying 1 return here and touch neither waiting nor any
                    // callback.
                    if (context.cmd != _LoadSerial) {
                        return;
                    }
                    if (loadItem.Callback != null) {
                        loadItem.Callback(assetRef);
                    }
                    // waiting is captured per call, so with three items the final callback runs
                    // after the third current completion.
                    if (--waiting == 0 && callback != null) {
                        callback();
                    }
                }
            ));
        }
    }

    public void Clear() {
        ++_LoadSerial;
        foreach (AssetLoadItem item in _Items) {
            AssetManager.UnGrabAsset(ref item.ResRef);
        }
        _Items.Clear();
    }

    ~AssetLoadQueue() {
        // This runs on the garbage collector's finalizer thread; only items whose ResRef was not
        // released by Clear are handed on.
        List<AssetLoadItem> leaked = _Items.FindAll(item => item.ResRef != null);
        if (leaked.Count > 0 && AppMain.Instance != null) {
            AppMain.Instance.AddLeakedAssetLoadItem(leaked);
        }
    }
}
