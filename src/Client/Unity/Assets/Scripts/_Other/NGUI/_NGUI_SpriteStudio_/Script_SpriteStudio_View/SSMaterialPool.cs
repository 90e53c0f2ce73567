/*
 * Hands out copies of source materials for reuse across rounds. AllocMaterial returns the next
 * copy for a given original and creates a new one only when every copy has already been handed out
 * since the last Reset. Reset rewinds each cursor so the same copies are handed out again, while
 * Clear destroys all copies and drops the map. Reset must run before the first AllocMaterial or
 * Replace call, and again after Clear, because those methods use the map without creating it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SSMaterialPool
{
    class PoolItem
    {
        public List<Material> materials;
        public int curIndex;

        public void Reset()
        {
            curIndex = 0;
        }

        public void Clear()
        {
            foreach (var mat in materials)
            {
                GameObject.DestroyImmediate(mat);
            }

            materials.Clear();
            curIndex = 0;
        }
    }

    Dictionary<Material, PoolItem> _MaterialPool = null;

    public void Clear()
    {
        if(_MaterialPool != null)
        {
            foreach (var pair in _MaterialPool)
            {
                pair.Value.Clear();
            }
            _MaterialPool = null;
        }
    }

    public void Reset()
    {
        if (_MaterialPool == null)
        {
            _MaterialPool = new Dictionary<Material, PoolItem>();
        }

        foreach (var pair in _MaterialPool)
        {
            pair.Value.Reset();
        }
    }

    /// <summary>
    /// Changes every copy of originMat, including copies not handed out since the last Reset; an
    /// unknown original is ignored.
    /// </summary>
    public void ReplaceTextureForMaterial(Material originMat, Texture tex)
    {
        PoolItem item = null;
        if (_MaterialPool.TryGetValue(originMat, out item))
        {
            foreach (var mat in item.materials)
            {
                mat.mainTexture = tex;
            }
        }
    }

    public void ReplaceShaderForMaterial(Material originMat, Shader shader)
    {
        PoolItem item = null;
        if (_MaterialPool.TryGetValue(originMat, out item))
        {
            foreach (var mat in item.materials)
            {
                mat.shader = shader;
            }
        }
    }

    /// <summary>
    /// Example: after Reset, three calls for one original create copies 0, 1 and 2. After the next
    /// Reset, three calls return those same three without creating any.
    /// </summary>
    public Material AllocMaterial(Material originalMat)
    {
        PoolItem item = null;
        if(!_MaterialPool.TryGetValue(originalMat, out item))
        {
            item = new PoolItem();
            item.materials = new List<Material>();
            _MaterialPool[originalMat] = item;
        }

        if(item.curIndex >= item.materials.Count)
        {
            item.materials.Add(new Material(originalMat));
        }

        return item.materials[item.curIndex++];
    }
}
