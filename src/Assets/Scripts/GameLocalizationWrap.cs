using UnityEngine;

[CustomLuaClass]
public class GameLocalizationWrap
{
    /// <summary>
    /// Becomes true once LoadLanguage passes its null check, even if no text asset loaded; nothing
    /// here resets it.
    /// </summary>
    public static bool LoadEnded = false;
    public static void LoadLanguage(string lang,AssetReference assetRef, string name)
    {
        if (assetRef == null) {
            return;
        }
        TextAsset ta = assetRef.LoadFromAssetBundle(name, AssetResourceType.TextAsset) as TextAsset;
        if (ta != null) {
            // The asset's text is re-encoded as UTF-8 bytes for Localization.Set.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(ta.text);
            Localization.Set(lang, bytes);
        }
        LoadEnded = true;
    }

    public static void SelectLanguage(string language)
    {
        Localization.language = language;
    }

    public static string Get(string key)
    {
        string s = Localization.Get(key);
        // An empty or missing entry yields "miss " plus the key, e.g. "miss title", so gaps stay
        // visible.
        if (string.IsNullOrEmpty(s))
        {
            return "miss " + key;
        }
        else
        {
            return s;
        }
    }
}
