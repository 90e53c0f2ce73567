/*
 * Static helpers, exposed to Lua through CustomLuaClass, let script code drive a UITexture control
 * found by window handle plus either a control handle or a control name. Each name-keyed "N"
 * method resolves the name with GameWindowWrap.GetControlByKey and forwards to its handle-based
 * counterpart. Each handle-based method fetches the UITexture with GameWindow.GetWindowControl and
 * returns early when that lookup yields null. Together they load a texture (synchronously or
 * asynchronously), clear it, size the widget to it, read its size and swap its shader.
 */
using UnityEngine;

[CustomLuaClass]
public class UITextureWrap : UIWidgetWrap
{

    public static int CreateAsChild(int wndHandle, int parentHandle, string ctrlName)
    {
        return UIControlWrap.CreateAsChild<UITexture>(wndHandle, parentHandle, ctrlName);
    }

    public static void SetTextureN(int wndHandle, string ctrlName, AssetReference assetRef, string texureName, AssetResourceType resType)
    {
        SetTexture(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), assetRef, texureName, resType);
    }

    public static void SetTexture(int wndHandle, int ctrlHandle, AssetReference assetRef, string texureName, AssetResourceType resType)
    {
        UITexture uiTex = GameWindow.GetWindowControl<UITexture>(wndHandle, ctrlHandle);
        if (uiTex == null)
            return ;
        // Loading is left to the UITexture itself, which is given the asset reference, texture
        // name and resource type.
        uiTex.SetTexture(assetRef, texureName, resType);
    }

    public static void SetTextureAsyncN(int wndHandle, string ctrlName, string path, string textureName, AssetResourceType resType)
    {
        SetTextureAsync(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), path, textureName, resType);
    }

    public static void SetTextureAsync(int wndHandle, int ctrlHandle, string path, string textureName, AssetResourceType resType)
    {
        UITexture uiTex = GameWindow.GetWindowControl<UITexture>(wndHandle, ctrlHandle);
        if (uiTex == null)
            return;
        // Unlike SetTexture, this takes a path string rather than an asset reference, and the
        // UITexture's async method does the loading.
        uiTex.SetTextureAsync(path, textureName, resType);
    }

    public static void ClearTextureN(int wndHandle, string ctrlName, bool deactiveCtrl)//方便布局调试可先不active
    {
        ClearTexture(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), deactiveCtrl);
    }

    public static void ClearTexture(int wndHandle, int ctrlHandle, bool deactiveCtrl)//方便布局调试可先不active
    {
        UITexture uiTex = GameWindow.GetWindowControl<UITexture>(wndHandle, ctrlHandle);
        if (uiTex == null)
            return;
        // The displayed texture and the stored asset reference are both cleared, so the widget
        // draws nothing afterwards.
        uiTex.mainTexture = null;
        uiTex.ClearTextureAssetRef();
        if (deactiveCtrl)
            uiTex.gameObject.SetActive(false);


    }

    public static void ResetSizeN(int wndHandle, string ctrlName)
    {
        ResetSize(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }

    public static void ResetSize(int wndHandle, int ctrlHandle)//重置到tex贴图大小，并做像素调整
    {
        UITexture uiTex = GameWindow.GetWindowControl<UITexture>(wndHandle, ctrlHandle);
        if (uiTex == null)
            return;
        // With no texture assigned there is nothing to size against, so the widget keeps its
        // current size.
        Texture tex = uiTex.mainTexture;
        if (tex == null)
            return;

        int width = tex.width;
        int height = tex.height;
        // For example, a 256x128 texture sets the widget to 256 by 128 before MakePixelPerfect
        // runs.
        uiTex.width = width;
        uiTex.height = height;
        uiTex.MakePixelPerfect();
    }

    //不会改变 UITexture
    public static Vector2 GetTextureSize(int wndHandle, int ctrlHandle)
    {
        UITexture uiTex = GameWindow.GetWindowControl<UITexture>(wndHandle, ctrlHandle);
        if (uiTex == null)
            return Vector2.zero;
        Texture tex = uiTex.mainTexture;
        if (tex == null)
            return Vector2.zero;
        // A 256x128 texture gives (256, 128); a missing control and a missing texture both give
        // (0, 0), so callers cannot tell them apart.
        return new Vector2(tex.width, tex.height);
    }

    public static void SetShaderN(int wndHandle, string ctrlName, string shaderPath)
    {
        SetShader(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), shaderPath);
    }

    public static void SetShader(int wndHandle, int ctrlHandle, string shaderPath)
    {
        UITexture uiTex = GameWindow.GetWindowControl<UITexture>(wndHandle, ctrlHandle);
        if (uiTex == null)
            return;
        // Shader.Find looks the shader up by name and returns null when none matches, and that
        // result is assigned as is.
        var shader = Shader.Find(shaderPath);
		uiTex.shader = shader;
    }
}
