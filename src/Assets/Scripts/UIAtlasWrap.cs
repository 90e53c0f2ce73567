/*
 * Swaps an atlas's texture at runtime. It loads the atlas prefab from one asset reference, assigns
 * it a texture loaded by name from another, and registers the updated UIAtlas with UIAtlasUtil.
 */
using System;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class UIAtlasWrap {
    public static void ReplaceTexture(AssetReference atlasAssetRef, AssetReference texAssetRef, String textureName) {
        if (atlasAssetRef == null || texAssetRef == null) {
            return;
        }

        var objAtlas = atlasAssetRef.LoadFromAssetBundle(null, AssetResourceType.GameObject) as GameObject;
        if (objAtlas != null) {
            var uiAtlas = objAtlas.GetComponent<UIAtlas>();
            uiAtlas.texture = texAssetRef.LoadFromAssetBundle(textureName, AssetResourceType.Texture) as Texture;
            UIAtlasUtil.AddAtlas(uiAtlas);
        }
    }
}
