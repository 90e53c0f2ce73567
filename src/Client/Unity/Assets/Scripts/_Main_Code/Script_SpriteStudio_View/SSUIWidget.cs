/*
 * Shows a SpriteStudio animation inside an NGUI widget. The widget draws only an invisible
 * placeholder quad. A child GameObject with a Script_SpriteStudio_DrawManagerView renders the
 * animation meshes, using a render queue taken from this widget's NGUI draw call. The animation
 * comes either from an SSInstance (SetSS loads it at once, AsyncLoadAndSetSS loads it later and
 * calls back) or from an instance of the ResSS prefab, whose Script_SpriteStudio_PartsRoot the
 * widget then drives itself. CheckLoadSS must run before any root is attached, because it creates
 * the draw view that each root is parented under. Clear bumps a counter that pending async loads
 * check, and the play methods chain end callbacks to run lists of animations.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Library_SpriteStudio.DrawManager;
using Library_SpriteStudio;


public class SSUIWidget : UIWidget
{
    /// <summary>
    /// Prefab that is instantiated as the animation root when CheckLoadSS first creates the draw
    /// view, and again by Editor_Preview; SetSS sets it to null.
    /// </summary>
    public GameObject ResSS = null;
    /// <summary>
    /// Copied into the draw view when CheckLoadSS creates it; SetDepressMeshCache also pushes it to
    /// a view that already exists.
    /// </summary>
    public bool DepressMeshCache = false;

    /// <summary>
    /// When set, playback, PartsRoot and RateTime go through this instance rather than _PartsRoot.
    /// </summary>
    private SSInstance _SSInstance = null;
    private Script_SpriteStudio_DrawManagerView _DrawMangerView = null;
    private bool _NeedDestroyDrawManagerView = false;
    /// <summary>
    /// Root GameObject of the current animation, parented under the draw view; Clear destroys it
    /// only when _SelfDestroyPartsRoot is true.
    /// </summary>
    private GameObject _GOSS = null;
    private Script_SpriteStudio_PartsRoot _PartsRoot = null;
    /// <summary>
    /// False when the root came from the SSInstance; true for prefab instances passed to
    /// SetGameObject with destroy set.
    /// </summary>
    private bool _SelfDestroyPartsRoot = true;

    /// <summary>
    /// Materials handed over through AddSelfCreatedMaterial; they are destroyed by
    /// ClearSelfCreatedMaterials, which DoDestroy calls.
    /// </summary>
    private List<Material> _SelfCreatedMaterials = null;
    /// <summary>
    /// Copied into each SSInstance created here; SetDepressMeshCache sets it to false and nothing
    /// here sets it back.
    /// </summary>
    private bool _EnablePooledSSGameObject = true;

    /// <summary>
    /// Number of render IDs reserved for the animation ahead of the child widgets in
    /// SetAndUpdateRenderID.
    /// </summary>
    private uint SSRenderQueueIDCount = 10;

    /// <summary>
    /// Incremented by every Clear; an async load callback acts only if the value it captured is
    /// still current.
    /// </summary>
    private int _AsyncCmdID = 0;

    float _rateTime = 0f;
    /// <summary>
    /// Setting it forwards the value to the current SSInstance. The stored value is also copied
    /// into each new load and passed to direct PartsRoot playback.
    /// </summary>
    public float RateTime
    {
        get { return _rateTime; }
        set
        {
            _rateTime = value;
            if(_SSInstance != null)
            {
                _SSInstance.RateTime = value;
            }
        }
    }

    public void SetDrawManagerView(Script_SpriteStudio_DrawManagerView drawView)
    {
    }

    /// <summary>
    /// Prefers the SSInstance root, so callers see the result of SetSS or an async load; otherwise
    /// returns the prefab root set by SetGameObject.
    /// </summary>
    public Script_SpriteStudio_PartsRoot PartsRoot
    {
        get
        {
            return _SSInstance != null ? _SSInstance.PartsRoot : _PartsRoot;
        }
    }

    public Script_SpriteStudio_DrawManagerView DrawManagerView
    {
        get
        {
            return _DrawMangerView;
        }
    }

    /// <summary>
    /// Does nothing when there is no root or the root has no referenced data.
    /// </summary>
    public void ClearSSMeshCache()
    {
        var partRoot = PartsRoot;
        if(partRoot != null && PartsRoot.SpriteStudioDataReferenced != null)
        {
            PartsRoot.SpriteStudioDataReferenced.ResetMeshCache();
        }
    }

    /// <summary>
    /// Turns off mesh caching and GameObject pooling for this widget; the pool flag reaches the
    /// current SSInstance and any created later.
    /// </summary>
    public void SetDepressMeshCache()
    {
        DepressMeshCache = true;
        if (DrawManagerView != null)
        {
            DrawManagerView.DepressMeshCache = true;
        }

        _EnablePooledSSGameObject = false;
        if(_SSInstance != null)
        {
            _SSInstance.enableGameObjectPool = _EnablePooledSSGameObject;
        }
    }

    /// <summary>
    /// Added to the base queue in OnDrawCallChanged.
    /// </summary>
    public int sRenderIdOffset = 0;
    /// <summary>
    /// When set, its renderID replaces the draw call's render queue as the base queue.
    /// </summary>
    public UIRect RenderOffsetBaseUI = null;

	public void Start () 
    {
        base.Start();
        CheckLoadSS();
    }

    /// <summary>
    /// Reserves SSRenderQueueIDCount IDs for the animation, then numbers the sorted children after
    /// them. Example: curRenderID 100 gives start 100 and children from 110; if the children take
    /// 110 to 114, the end ID is 114 and 115 is returned. With no children, the end ID is 109.
    /// </summary>
    public override uint SetAndUpdateRenderID(uint curRenderID)
    {
        _StartRenderID = curRenderID;

        curRenderID += SSRenderQueueIDCount;

        BetterList<UIRect> children = SortedChildren;
        if (children != null)
        {
            for (int i = 0, imax = children.size; i < imax; ++i)
            {
                curRenderID = children[i].SetAndUpdateRenderID(curRenderID);
            }
        }

        _EndRenderID = curRenderID - 1;

        return curRenderID;
    }

    /// <summary>
    /// Moves the draw view to a user-set queue so the animation meshes sort with this widget's draw
    /// call; nothing happens until both the draw call and the view exist.
    /// </summary>
    public override void OnDrawCallChanged()
    {
        if (drawCall != null && _DrawMangerView != null)
        {
            _DrawMangerView.KindRenderQueueBase = Library_SpriteStudio.DrawManager.KindDrawQueue.USER_SETTING;
            if(RenderOffsetBaseUI != null)
            {
                // Example: a base renderID of 3000 with sRenderIdOffset 2 gives a queue offset of
                // 3002.
                _DrawMangerView.OffsetDrawQueue = (int)RenderOffsetBaseUI.renderID + sRenderIdOffset;
            }
            else
            {
                _DrawMangerView.OffsetDrawQueue = (int)drawCall.renderQueue + sRenderIdOffset;
            }

            // Applies the new queue to mesh lists the view has already built.
            if(_DrawMangerView.ArrayListMeshDraw != null)
                _DrawMangerView.ArrayListMeshDraw.RenderQueueSet(_DrawMangerView.KindRenderQueueBase, _DrawMangerView.OffsetDrawQueue);
        }
    }


    Material _FakeMaterial = null;
    /// <summary>
    /// NGUI needs a material for this widget. A single material with ArrayPool's default NGUI
    /// shader is created on first read and destroyed in DoDestroy.
    /// </summary>
    public override Material material
    {
        get
        {
            if(_FakeMaterial == null)
            {
                _FakeMaterial = new Material(ArrayPool.defaultNGUIShader);
            }
            return _FakeMaterial;
        }
    }

    static Color32 _FillColor = new Color32(0,0,0,0);
    static Vector3 _FillePos = new Vector3(-1000000000, -1000000000, -1000000000);
    /// <summary>
    /// Adds one quad whose four vertices all sit on the same far-away point, with zero UVs and
    /// fully transparent colour. The widget takes part in a draw call this way, so
    /// OnDrawCallChanged gets a queue, but it draws nothing visible.
    /// </summary>
    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        verts.Add(_FillePos);
        verts.Add(_FillePos);
        verts.Add(_FillePos);
        verts.Add(_FillePos);

        uvs.Add(Vector2.zero);
        uvs.Add(Vector2.zero);
        uvs.Add(Vector2.zero);
        uvs.Add(Vector2.zero);

        cols.Add(_FillColor);
        cols.Add(_FillColor);
        cols.Add(_FillColor);
        cols.Add(_FillColor);
    }

    /// <summary>
    /// Does nothing while the draw view exists. On the first call it removes any child that already
    /// has the view's name, then creates a UI-layer child at identity transform with a mesh
    /// renderer, a mesh filter and the draw view.
    /// </summary>
    public void CheckLoadSS()
    {
        if (_DrawMangerView == null)
        {
            Transform trans = transform.FindChild("__GO_DrawMangerView_");
            if(trans != null)
            {
                Util.DestroyGameObject(trans.gameObject);
                trans = null;
            }

            GameObject GoDrawView = new GameObject("__GO_DrawMangerView_");

            GoDrawView.layer = (int)SceneLayerID.UI;
            GoDrawView.transform.parent = transform;
            GoDrawView.transform.localPosition = Vector3.zero;
            GoDrawView.transform.localScale = Vector3.one;
            GoDrawView.transform.localRotation = Quaternion.identity;

            GoDrawView.AddComponent<MeshRenderer>();
            GoDrawView.AddComponent<MeshFilter>();

            _DrawMangerView = GoDrawView.AddComponent<Script_SpriteStudio_DrawManagerView>();

            _NeedDestroyDrawManagerView = true;

            _DrawMangerView.DepressMeshCache = this.DepressMeshCache;

            // The prefab is instantiated only together with a new view, so later calls do not add
            // more copies.
            if (ResSS != null)
            {
                SetGameObject(GameObject.Instantiate(ResSS), true);
            }
        }
    }

    protected override void OnDestroy() 
    {
        base.OnDestroy();

        DoDestroy();
    }

    /// <summary>
    /// Releases the same resources as OnDestroy when the game window is destroyed.
    /// </summary>
    public override void OnGameWindowDestroy()
    {
        DoDestroy();
    }

    /// <summary>
    /// The SSInstance is destroyed first. _GOSS is nulled before Clear, so Clear does not destroy
    /// the root GameObject here. Each step checks for null, so a second call does no harm.
    /// </summary>
    void DoDestroy()
    {
        if(_SSInstance != null)
        {
            _SSInstance.Destroy();
            _SSInstance = null;
        }

        _GOSS = null;
        Clear();

        ClearSelfCreatedMaterials();

        if (_FakeMaterial != null)
        {
            NGUITools.DestroyImmediate(_FakeMaterial);
            _FakeMaterial = null;
        }
    }

    /// <summary>
    /// Makes pending async loads stale by bumping _AsyncCmdID, empties the draw view and destroys
    /// the root only if this widget owns it. It always drops _PartsRoot but keeps the draw view for
    /// reuse.
    /// </summary>
    public void Clear()
    {
        _AsyncCmdID++;

        if (_DrawMangerView != null)
            _DrawMangerView.Clear();

        if (_SelfDestroyPartsRoot && _GOSS != null)
        {
            if(_PartsRoot != null)
            {
                _PartsRoot.Reset();
            }
            Util.DestroyGameObject(_GOSS);
            _GOSS = null;
        }
        _PartsRoot = null;

        if (_SSInstance != null)
        {
            _SSInstance.Clear();
        }
    }

    public void AddSelfCreatedMaterial(Material mat)
    {
        if(_SelfCreatedMaterials == null) { _SelfCreatedMaterials = new List<Material>(); }
        _SelfCreatedMaterials.Add(mat);
    }

    public void ClearSelfCreatedMaterials()
    {
        if(_SelfCreatedMaterials != null)
        {
            foreach (var material in _SelfCreatedMaterials)
            {
                NGUITools.DestroyImmediate(material);
            }
            _SelfCreatedMaterials.Clear();
        }
    }

    /// <summary>
    /// Starts an async load through the SSInstance. The command ID is captured after Clear, so any
    /// later Clear (another load, SetSS or destroy) makes the callback ignore its result and skip
    /// readyCallback. On completion the loaded root is parented under the draw view and is not
    /// destroyed by Clear.
    /// </summary>
    public void AsyncLoadAndSetSS(string strResPath, string prefabName, SLua.LuaFunction readyCallback)
    {
        Clear();

        CheckRegisterToGameWindow();

        CheckLoadSS();

        if (_SSInstance == null)
        {
            _SSInstance = new SSInstance(_DrawMangerView);
            _SSInstance.enableGameObjectPool = _EnablePooledSSGameObject;
        }
        else
        {
            _SSInstance.Clear();
        }

        _SSInstance.RateTime = RateTime;

        int cmdId = _AsyncCmdID;
        _SSInstance.AsyncLoad(strResPath, prefabName, (x)=>
        {
            if (cmdId == _AsyncCmdID)
            {
                // Recreates the draw view if it is missing before the root is parented under it.
                CheckLoadSS();

                _GOSS = _SSInstance.PartsRoot.gameObject;
                if (_GOSS != null)
                {
                    _GOSS.transform.parent = _DrawMangerView.transform;
                    _GOSS.transform.localPosition = Vector3.zero;
                    _GOSS.transform.localScale = Vector3.one;
                    _GOSS.transform.localRotation = Quaternion.identity;

                    _SelfDestroyPartsRoot = false;
                }

                if(readyCallback != null)
                {
                    readyCallback.call();
                }
            }
        });
    }
    /// <summary>
    /// Loads the animation at once through the SSInstance. Returns true only when a root GameObject
    /// was produced and reparented under the draw view; false leaves the widget empty.
    /// </summary>
    public bool SetSS(AssetReference resRef, string prefabName)
    {
        CheckRegisterToGameWindow();

        Clear();
        // Cleared before CheckLoadSS so a newly created draw view does not also instantiate the
        // prefab.
        ResSS = null;

        CheckLoadSS();

        if (_SSInstance == null)
        {
            _SSInstance = new SSInstance(_DrawMangerView);
            _SSInstance.enableGameObjectPool = _EnablePooledSSGameObject;
        }
        else
        {
            _SSInstance.Clear();
        }

        _SSInstance.RateTime = RateTime;
        _SSInstance.SetSS(resRef, prefabName);

        var partRoot = _SSInstance.PartsRoot;
        if(partRoot != null)
        {
            _GOSS = _SSInstance.PartsRoot.gameObject;
            if (_GOSS != null)
            {
                _GOSS.transform.parent = _DrawMangerView.transform;
                _GOSS.transform.localPosition = Vector3.zero;
                _GOSS.transform.localScale = Vector3.one;
                _GOSS.transform.localRotation = Quaternion.identity;

                _SelfDestroyPartsRoot = false;
                return true;
            }
        }
        return false;
    }

    public void PlayOnce(string animName, SLua.LuaFunction luaFunc, string labelStart, string labelEnd)
    {
        // Wraps the Lua function so it receives the interrupted flag.
        PlayOnce(animName, (isInterrupted) =>
        {
            if(luaFunc != null)
            {
                luaFunc.call(isInterrupted);
            }
        }, labelStart, labelEnd);
    }

    /// <summary>
    /// Plays an animation once (play count 1) through the SSInstance if there is one, else through
    /// the prefab root, else reports an interruption at once. The callback gets true when the end
    /// handler receives a null root, which is what ClearAnimationCallback passes. Each handler
    /// clears itself before calling back, so it fires at most once.
    /// </summary>
    public void PlayOnce(string animName, Action<bool> callback, string labelStart, string labelEnd)
    {
        if(_SSInstance != null)
        {
            Library_SpriteStudio.FunctionCallBackPlayEnd code = null;
            if(callback != null)
            {
                code = (partRoot)=>
                {
                    if(_SSInstance != null && _SSInstance.PartsRoot != null)
                    {
                        _SSInstance.PartsRoot.FunctionPlayEnd = null;
                    }
                    callback(partRoot == null);
                    return true;
                };
            }
            _SSInstance.PlayAnimation(animName, 1, code, labelStart, labelEnd);
        }
        else if(_PartsRoot != null)
        {
            _PartsRoot.CheckInitialize();
            // A pending end callback is fired as interrupted before the new animation replaces it.
            ClearAnimationCallback();
            // Checked again because the interrupted callback that just ran may have cleared the
            // widget.
            if (_PartsRoot != null)
            {
                // A null or empty name plays animation index 0.
                var indexAnimation = string.IsNullOrEmpty(animName) ? 0 : _PartsRoot.AnimationGetIndexNo(animName);
                _PartsRoot.AnimationPlay(indexAnimation, 1, -1, RateTime, Script_SpriteStudio_PartsRoot.PlayStyle.NO_CHANGE, labelStart, int.MinValue, labelEnd, this.MaxDepth);
                if (callback != null)
                {
                    _PartsRoot.FunctionPlayEnd = (partRoot) =>
                    {
                        _PartsRoot.FunctionPlayEnd = null;
                        callback(partRoot == null);
                        return true;
                    };
                }
            }
        }
        else if (callback != null)
        {
            callback(true);
        }
    }

    /// <summary>
    /// Plays animNameList from index onward, starting each animation from the previous one's end
    /// callback; luaFunc runs only after the last one ends. An interruption stops the chain, and
    /// luaFunc is then never called. labelList holds start and end pairs: index 2 uses entries 4
    /// and 5, and a list shorter than 6 gives empty labels.
    /// </summary>
    public void PlayListOnce(string[] animNameList, SLua.LuaFunction luaFunc, int index, string[] labelList)
    {
        var count = animNameList.Length;
        if (index >= count)
        {
            if (luaFunc != null)
            {
                luaFunc.call();
            }
        }
        else
        {
            var labelStart = string.Empty;
            var labelEnd = string.Empty;
            if(labelList != null && labelList.Length >= (index + 1) * 2)
            {
                labelStart = labelList[index * 2];
                labelEnd = labelList[index * 2 + 1];
            }
            PlayOnce(animNameList[index], (isInterrupted) =>
            {
                if (!isInterrupted)
                {
                    PlayListOnce(animNameList, luaFunc, index + 1, labelList);
                }
            }, labelStart, labelEnd);
        }
    }

    /// <summary>
    /// Like PlayListOnce, but the last name goes to PlayLoop and there is no completion callback.
    /// Example: with three names, 0 and 1 play once each, then 2 goes to PlayLoop. An interruption
    /// stops the chain.
    /// </summary>
    public void PlayListLoop(string[] animNameList, int index, string[] labelList)
    {
        var count = animNameList.Length;
        if (index >= count)
        {
            return;
        }

        var labelStart = string.Empty;
        var labelEnd = string.Empty;
        if(labelList != null && labelList.Length >= (index + 1) * 2)
        {
            labelStart = labelList[index * 2];
            labelEnd = labelList[index * 2 + 1];
        }

        if (index == count - 1)
        {
            PlayLoop(animNameList[index], labelStart, labelEnd);
        }
        else
        {
            PlayOnce(animNameList[index], (isInterrupted) =>
            {
                if (!isInterrupted)
                {
                    PlayListLoop(animNameList, index + 1, labelList);
                }
            }, labelStart, labelEnd);
        }
    }

    /// <summary>
    /// Passes 0 as the play count where PlayOnce passes 1, and installs no end callback. On the
    /// prefab path, any pending callback is first fired as interrupted.
    /// </summary>
    public void PlayLoop(string animName, string labelStart, string labelEnd)
    {
        if (_SSInstance != null)
        {
            _SSInstance.PlayAnimation(animName, 0, null, labelStart, labelEnd);
        }
        else if (_PartsRoot != null)
        {
            _PartsRoot.CheckInitialize();

            ClearAnimationCallback();
            if (_PartsRoot != null)
            {
                var indexAnimation = string.IsNullOrEmpty(animName) ? 0 : _PartsRoot.AnimationGetIndexNo(animName);
                _PartsRoot.AnimationPlay(indexAnimation, 0, -1, RateTime, Script_SpriteStudio_PartsRoot.PlayStyle.NO_CHANGE, labelStart, int.MinValue, labelEnd, this.MaxDepth);
                _PartsRoot.FunctionPlayEnd = null;
            }
        }
    }

    /// <summary>
    /// False when there is no root from either source.
    /// </summary>
    public bool IsPlaying()
    {
        if(PartsRoot == null)
        {
            return false;
        }
        return PartsRoot.AnimationCheckPlay();
    }

    /// <summary>
    /// CheckLoadSS runs first so the draw view exists. A prefab instance it creates is destroyed by
    /// the following Clear. A fresh owned instance then replaces it, and the SSInstance is dropped
    /// so playback uses that instance.
    /// </summary>
    public void Editor_Preview()
    {
        if(ResSS != null)
        {
            CheckLoadSS();

            Clear();
            _SSInstance = null;

            SetGameObject(GameObject.Instantiate(ResSS), true);

            // The null name plays the first animation, with no callback.
            PlayOnce(null, (Action<bool>)null, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// Makes go the animation root under the draw view and links its PartsRoot to the view. destroy
    /// decides whether Clear will destroy it later, and it is stored even when go is null. The draw
    /// view must already exist.
    /// </summary>
    void SetGameObject(GameObject go, bool destroy)
    {
        Clear();

        if (go != null)
        {
            _GOSS = go;
            _GOSS.transform.parent = _DrawMangerView.transform;
            _GOSS.transform.localPosition = Vector3.zero;
            _GOSS.transform.localScale = Vector3.one;
            _GOSS.transform.localRotation = Quaternion.identity;

            _PartsRoot = _GOSS.GetComponent<Script_SpriteStudio_PartsRoot>();
            if (_PartsRoot != null)
            {
                _PartsRoot.DrawManagerView = _DrawMangerView;
            }
        }

        _SelfDestroyPartsRoot = destroy;

        Util.SetSceneLayer(go, SceneLayerID.UI);
    }

    /// <summary>
    /// Removes the pending end callback before calling it with null, so it runs once and sees
    /// itself as interrupted.
    /// </summary>
    private void ClearAnimationCallback()
    {
        if (_PartsRoot != null)
        {
            var callback = _PartsRoot.FunctionPlayEnd;
            if (callback != null)
            {
                _PartsRoot.FunctionPlayEnd = null;
                callback(null);
            }
        }
    }
}
