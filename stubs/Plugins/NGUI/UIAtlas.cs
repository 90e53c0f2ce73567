// NGUI stand-in: atlases and fonts as components on their prefabs, and UIDrawCall; nothing is drawn.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
    public Font dynamicFont;
}

public class UIDrawCall : MonoBehaviour
{
    public Material dynamicMaterial;

    // Nothing is drawn, so there are no draw calls to free.
    public static void ReleaseInactive()
    {
    }

    // [mod]
    public static void CompactInactive()
    {
    }
}
