// SpriteStudio stand-in: the draw lists of a draw manager, one per material drawn, in render queue order; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Library_SpriteStudio.DrawManager
{
    /// <summary>
    /// ArrayListMeshDraw rebuilds its lists on each DrawSet call. The previous lists go back to
    /// ListMeshDrawPool, then each non-null material of each active parts root gets a pooled list
    /// with a MaterialPool copy and the next render queue after the stored base.
    /// </summary>
    public enum KindDrawQueue
    {
        // The offset given is the render queue itself.
        USER_SETTING,
    }

    public class ListMeshDraw
    {
        public Material Material;
        public int RenderQueue;

        public void Clear()
        {
            Material = null;
            RenderQueue = 0;
        }
    }

    public class ArrayListMeshDraw
    {
        readonly List<ListMeshDraw> _ListMeshDraw = new List<ListMeshDraw>();
        readonly SSMaterialPool _MaterialPool = new SSMaterialPool();
        int _RenderQueueBase;

        public SSMaterialPool MaterialPool
        {
            get { return _MaterialPool; }
        }

        public int Count
        {
            get { return _ListMeshDraw.Count; }
        }

        public ListMeshDraw this[int index]
        {
            get { return _ListMeshDraw[index]; }
        }

        public void RenderQueueSet(KindDrawQueue kind, int offset)
        {
            _RenderQueueBase = offset;
            for (int i = 0; i < _ListMeshDraw.Count; i++)
            {
                _ListMeshDraw[i].RenderQueue = _RenderQueueBase + i;
            }
        }

        // This frame's draws: a list for each material of each active parts root, drawn with a copy from the material pool.
        internal void DrawSet(List<Script_SpriteStudio_PartsRoot> partsRoots)
        {
            ListFree();
            _MaterialPool.Reset();
            foreach (Script_SpriteStudio_PartsRoot partsRoot in partsRoots)
            {
                if (!partsRoot.isActiveAndEnabled || partsRoot.TableMaterial == null)
                {
                    continue;
                }
                foreach (Material material in partsRoot.TableMaterial)
                {
                    if (material != null)
                    {
                        ListMeshDraw draw = ListMeshDrawPool.Instance.Alloc();
                        draw.Material = _MaterialPool.AllocMaterial(material);
                        draw.RenderQueue = _RenderQueueBase + _ListMeshDraw.Count;
                        _ListMeshDraw.Add(draw);
                    }
                }
            }
        }

        public void Clear()
        {
            ListFree();
            _MaterialPool.Clear();
        }

        void ListFree()
        {
            foreach (ListMeshDraw draw in _ListMeshDraw)
            {
                ListMeshDrawPool.Instance.Free(draw);
            }
            _ListMeshDraw.Clear();
        }
    }
}
