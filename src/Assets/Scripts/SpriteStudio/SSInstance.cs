/*
 * Drives one SpriteStudio model on screen: it loads an asset bundle asynchronously, takes a model
 * object from the asset's pool, indexes its animations by name and plays them. A play request made
 * before the object exists is stored, and SetSS replays it once the object is in place.
 * _LastCoroutineCmd is a token bumped by every load and every SetSS, so a load that finishes after
 * a newer request is not applied. A play that is dropped or replaced has its end callback called
 * with null, so the caller learns it will not finish.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 这是一个特殊实例类,专门用来改变需求SS需求; 一个适用于模型界面的实例
/// 1.共享解析后模型数据为了做设计效率,管控内存开销;
/// 2.改变获取SS方式为异步,方便实时更新UI;
/// 3.scene做统一管理,方便做scene释放时,做统一释放;
/// </summary>
public class SSInstance
{
    AssetBundle _AssetBundle;

    HashSet<int> _ReadyAnimNameHashes;

    Animator _Animator;
    AnimatorOverrideController _AnimController;
    Dictionary<string, AnimationClip> _AnimClips;

    SSBaseAnimations _BaseAnimations = new SSBaseAnimations();

    AssetReference _AssetRef;
    string _PrefabName;
    Script_SpriteStudio_PartsRoot _PartsRoot;

    public Script_SpriteStudio_PartsRoot PartsRoot
    {
        get { return _PartsRoot; }
    }

    public Script_SpriteStudio_DrawManagerView _DrawManagerView;
    public float RateTime;

    bool _EnableGameObjectPool = true;
    public bool enableGameObjectPool
    {
        get
        {
            return _EnableGameObjectPool;
        }
        set
        {
            _EnableGameObjectPool = value;
        }
    }

    bool _RequestSetAnimation;
    string _PendingAnimationName;
	int _PendingAnimationLoopCount =1;
    string _PendingAnimationLabelStart;
    string _PendingAnimationLabelEnd;
    Library_SpriteStudio.FunctionCallBackPlayEnd _PendingAnimationEndCallback;

    /// <summary>
    /// Token of the latest load or set, checked in the load callback.
    /// </summary>
    int _LastCoroutineCmd;

    public SSInstance(Script_SpriteStudio_DrawManagerView drawManagerView)
    {
        _DrawManagerView = drawManagerView;
    }

    public void Destroy()
    {
        if(_PartsRoot != null)
        {
            _PartsRoot.FunctionPlayEnd = null;
        }
        Clear();
        _BaseAnimations.Destory();
    }

    public void Clear()
    {
		ClearLastPlayAnimationRequest();
        if(_PartsRoot != null)
        {
            _PartsRoot.Reset();
            _BaseAnimations.Clear();

            // With pooling on and an asset held, the object goes back to that asset's pool under
            // the prefab name; otherwise it is destroyed.
            if (_AssetRef != null && _EnableGameObjectPool)
            {
                _AssetRef.RecyclePoolGameObject(_PrefabName, _PartsRoot.gameObject);
            }
            else
            {
                Util.DestroyGameObject(_PartsRoot.gameObject);
            }
            _PartsRoot = null;
        }
        AssetManager.UnGrabAsset(ref _AssetRef);
    }

    /// <summary>
    /// Both the pending request and the running play are ended by calling their callback with null,
    /// and each is cleared before the call so it fires once.
    /// </summary>
    private void ClearLastPlayAnimationRequest()
    {
        // 当灵宠还没加载出来就换了另一个灵宠e
        if (_RequestSetAnimation)
        {
            _RequestSetAnimation = false;
            var endFn = _PendingAnimationEndCallback;
            _PendingAnimationEndCallback = null;
            if (endFn != null)
            {
                endFn(null);
            }
        }

        // 当灵宠在攻击动作状态下播放就换了新的灵宠播放闲置动作时
        if (_PartsRoot != null)
        {
            var playEndFn = _PartsRoot.FunctionPlayEnd;
            if (playEndFn != null)
            {
                _PartsRoot.FunctionPlayEnd = null;
                playEndFn(null);
            }
        }
    }

    public void PlayAnimation(string strResName, int loopCount, Library_SpriteStudio.FunctionCallBackPlayEnd endCallBack, string labelStart, string labelEnd)
    {
        ClearLastPlayAnimationRequest();
        if(_PartsRoot == null)
        {
            // There is nothing to play on yet, so only this newest request is kept (the previous
            // one was ended above), and SetSS replays it.
            _RequestSetAnimation = true;
            _PendingAnimationName = strResName;
			_PendingAnimationLoopCount = loopCount;
            _PendingAnimationLabelStart = labelStart;
            _PendingAnimationLabelEnd = labelEnd;
            _PendingAnimationEndCallback = endCallBack;
            return;
        }

        _PartsRoot.CheckInitialize();
        // An empty name plays index 0 of whatever data the root holds now, where a named play
        // passes its own animation index.
        if(string.IsNullOrEmpty(strResName))
        {
            _PartsRoot.AnimationPlay(0, loopCount, 0, RateTime, Script_SpriteStudio_PartsRoot.PlayStyle.NO_CHANGE, labelStart, int.MinValue, labelEnd, int.MaxValue);
            _PartsRoot.FunctionPlayEnd = endCallBack;
            return;
        }

        var anim = _BaseAnimations.GetAnimation(strResName);
        if(anim != null)
        {
            // The root is switched to the named animation's shared data before that animation is
            // played by its index.
            _PartsRoot.SpriteStudioDataReferenced = anim.AnimRef;
            _PartsRoot.SpriteStudioData = anim.AnimData;
            _PartsRoot.ListInformationPlay = anim.AnimRef.ListInformationAnimation;
            _PartsRoot.AnimationPlay(anim.AnimIndex, loopCount, 0, RateTime, Script_SpriteStudio_PartsRoot.PlayStyle.NO_CHANGE, labelStart, int.MinValue, labelEnd, int.MaxValue);
            _PartsRoot.FunctionPlayEnd = endCallBack;
        }
        else
        {
            // An unknown name tears down the whole model, not just the play, and ends this request
            // with null.
            Clear();
            if(endCallBack != null)
                endCallBack(null);
        }
    }

    public void AsyncLoad(string strResName, string prefabName, Action<AssetReference> act)
    {
        // The same bundle is already held, so it is reused at once and act runs synchronously,
        // with no load.
        if (_AssetRef != null && _AssetRef.assetPath == strResName)
        {
            SetSS(_AssetRef, prefabName);
            act(_AssetRef);
            return;
        }

        Clear();

        AssetReference assetRef = AssetManager.LoadAssetBundle(strResName, AssetResourceType.Unknown);
        assetRef.ManualGrab();
        // The grab taken above keeps the bundle alive while it loads, and the callback drops it
        // after act; SetSS takes its own grab. If another load or SetSS has run in the meantime,
        // the token no longer matches and only act runs.
        AppMain.Instance.StartCoroutine(AssetReference.CoroutineLoadAssetBundle(assetRef, BasicTipWindowType.Retry_QuitApp, new AssetLoadContext(++_LastCoroutineCmd), delegate (AssetReference _assetRef, AssetLoadContext context) {
            if (context.cmd == _LastCoroutineCmd)
            {
                SetSS(_assetRef, prefabName);
            }

            act(_assetRef);
            assetRef.UnGrab();
        }));
    }

    public void SetSS(AssetReference assetRef, string prefabName)
    {
        // For example, AsyncLoad takes token 1 and a later SetSS makes it 2, so when load 1
        // finishes it is not applied.
        ++_LastCoroutineCmd;
        if (assetRef == null)
        {
            Clear();
            return;
        }

        // The grab comes before Clear because Clear ungrabs the held reference, and AsyncLoad may
        // pass that same reference back here.
        assetRef.ManualGrab();

        // a play asked for while loading stays for the object set up below
        bool requestSetAnimation = _RequestSetAnimation;
        _RequestSetAnimation = false;
        Clear();
        _RequestSetAnimation = requestSetAnimation;

        _AssetRef = assetRef;
        _PrefabName = prefabName;

        _AssetRef.CheckGameObjectInstantiater<AssetGameObjectInstantier_SS>(_PrefabName);

        var goSS = _AssetRef.GetPoolGameObject(_PrefabName);
        if(goSS != null)
        {
            _PartsRoot = goSS.GetComponent<Script_SpriteStudio_PartsRoot>();
            if(null != _PartsRoot)
            {
                _PartsRoot.DrawManagerView = _DrawManagerView;
                _BaseAnimations.ResetAnimationMap(_PartsRoot);
            }


            if (_RequestSetAnimation)
            {
                _RequestSetAnimation = false;
                PlayAnimation(_PendingAnimationName, _PendingAnimationLoopCount, _PendingAnimationEndCallback, _PendingAnimationLabelStart, _PendingAnimationLabelEnd);
            }
        }
        else
        {
            // No object came from the pool, so a pending play is ended with null instead of being
            // kept.
            ClearLastPlayAnimationRequest();
        }
    }
};
