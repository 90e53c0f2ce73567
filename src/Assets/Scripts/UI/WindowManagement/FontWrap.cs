/*
 * Lets Lua replace the dynamic TrueType font behind NGUI UIFont components in three places: the
 * system-font prefab in Resources, a font prefab loaded from an asset bundle, or a UIFont on a
 * window control. Each path loads the TTF by name from the given asset reference and assigns it as
 * the UIFont's dynamicFont.
 */
using System.Runtime.CompilerServices;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class FontWrap
{
    public static void ReplaceSystemFont(AssetReference srdFontAssetRef, string replaceSrcFontName)
    {
        // Loaded from Resources rather than a bundle; if the prefab is missing nothing changes.
        GameObject prefab = Resources.Load<GameObject>("Replace/SystemFont");
        if (null != prefab)
        {
            UIFont fontComponent = prefab.GetComponent<UIFont>();
            if(null != fontComponent)
            {
                // The load result is cast with as, so an asset that is missing or not a Font
                // leaves dynamicFont null. The prefab is then given to GameInit as its SystemFont
                // whether or not it has a UIFont.
                fontComponent.dynamicFont = srdFontAssetRef.LoadFromAssetBundle(replaceSrcFontName, AssetResourceType.FontTTF) as Font;
            }
            (AppMain.Instance.AppHolder as GameInit).SystemFont = prefab;
        }
    }

    public static void ReplaceBundleFont(AssetReference destFontAssetRef, string destFontName, AssetReference srcFontAssetRef, string replaceSrcFontName)
    {
        // The destination prefab comes from its own bundle reference; only its shared UIFont is
        // changed, no instance is created.
        GameObject prefab = destFontAssetRef.LoadFromAssetBundle(destFontName, AssetResourceType.GameObject) as GameObject;
        if (null != prefab)
        {
            UIFont fontComponent = prefab.GetComponent<UIFont>();
            if (null != fontComponent)
            {
                fontComponent.dynamicFont = srcFontAssetRef.LoadFromAssetBundle(replaceSrcFontName, AssetResourceType.FontTTF) as Font;
            }
        }
    }

    public static void ReplaceGameObjectFont(int wndHandle, int fontGameObjectHandle, AssetReference srcFontAssetRef, string replaceSrcFontName)
    {
        // A control handle of 0 addresses the window itself.
        UIFont fontComponent = GameWindow.GetWindowControl<UIFont>(wndHandle, fontGameObjectHandle);
        if (null != fontComponent)
        {
            fontComponent.dynamicFont = srcFontAssetRef.LoadFromAssetBundle(replaceSrcFontName, AssetResourceType.FontTTF) as Font;
        }
    }
}
