/*
 * Keeps a static registry of NGUI atlases by name: the first atlas added under a name wins, and
 * GetAtlas returns null for unknown names.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAtlasUtil : MonoBehaviour
{
    static Dictionary<string, UIAtlas> _AtlasMap = new Dictionary<string, UIAtlas>();
    public static void AddAtlas(UIAtlas atlas)
    {
        Debug.Log("atlasName:" + atlas.name);
        if (_AtlasMap.ContainsKey(atlas.name))
        {
            return;
        }

        _AtlasMap.Add(atlas.name, atlas);
    }

    public static UIAtlas GetAtlas(string name)
    {
        UIAtlas atlas;
        _AtlasMap.TryGetValue(name, out atlas);

        return atlas;
    }
}
