// NGUI stand-in: atlases and fonts as components on their prefabs, and UIDrawCall; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    // [mod] The texture may be swapped, e.g. for one loaded from a bundle.
    public Texture texture { get; set; }

    public UISpriteData GetSprite(string name)
    {
        return string.IsNullOrEmpty(name) ? null : spriteList.Find(s => s.name == name);
    }
}

public class UIFont : MonoBehaviour
{
    public Font dynamicFont;
}

public class UIDrawCall : MonoBehaviour
{
    public Material dynamicMaterial;
    public int renderQueue;

    // Nothing is drawn, so there are no draw calls to free.
    public static void ReleaseInactive()
    {
    }

    // [mod]
    public static void CompactInactive()
    {
    }
}
