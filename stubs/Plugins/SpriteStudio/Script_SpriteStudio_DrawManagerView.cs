// SpriteStudio stand-in: the draw manager of the parts roots given to it; each frame it lists their draws, and draws nothing.
using System.Collections.Generic;
using Library_SpriteStudio.DrawManager;
using UnityEngine;

public class Script_SpriteStudio_DrawManagerView : MonoBehaviour
{
    public KindDrawQueue KindRenderQueueBase;
    public int OffsetDrawQueue;
    public bool DepressMeshCache;

    readonly ArrayListMeshDraw _ArrayListMeshDraw = new ArrayListMeshDraw();
    readonly List<Script_SpriteStudio_PartsRoot> _PartsRoots = new List<Script_SpriteStudio_PartsRoot>();

    public ArrayListMeshDraw ArrayListMeshDraw
    {
        get { return _ArrayListMeshDraw; }
    }

    internal void PartsRootAdd(Script_SpriteStudio_PartsRoot partsRoot)
    {
        _PartsRoots.Add(partsRoot);
    }

    internal void PartsRootRemove(Script_SpriteStudio_PartsRoot partsRoot)
    {
        _PartsRoots.Remove(partsRoot);
    }

    // Forgets its parts roots and their draws.
    public void Clear()
    {
        _PartsRoots.Clear();
        _ArrayListMeshDraw.Clear();
    }

    void LateUpdate()
    {
        _PartsRoots.RemoveAll(partsRoot => partsRoot == null);
        _ArrayListMeshDraw.DrawSet(_PartsRoots);
    }
}
