/*
 * Lets Lua set an NGUI UISprite's image, atlas, fill, type and size, by control name or by handle.
 * N-suffixed methods turn the name into a handle with GameWindowWrap.GetControlByKey and call the
 * handle overload. Size queries and resets read the sprite's entry in its atlas through
 * GetAtlasSprite. They return zero or do nothing when the sprite or that entry is missing.
 */
using System;
using UnityEngine;

[CustomLuaClass]
public class UISpriteWrap : UIWidgetWrap
{
    public static int CreateAsChild(int wndHandle, int parentHandle, string ctrlName)
    {
        return CreateAsChild<UISprite>(wndHandle, parentHandle, ctrlName);
    }

    public static void SetSpriteNameN(int wndHandle, string ctrlName, string spriteName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetSpriteName(wndHandle, ctrlHandle, spriteName);
    }

	public static void SetSpriteName(int wndHandle, int ctrlHandle, string spriteName)
	{
		UISprite uiSprite = GameWindow.GetWindowControl<UISprite>(wndHandle, ctrlHandle);
		if (null != uiSprite)
		{
			uiSprite.spriteName = spriteName;
            // UpdateAnchors runs right after the name change so anchored positions are recomputed
            // against the new sprite.
            uiSprite.UpdateAnchors();
		}
    }

    public static void SetAltas(int wndHandle, int ctrlHandle, string atlasName)
    {
        UISprite uiSprite = GameWindow.GetWindowControl<UISprite>(wndHandle, ctrlHandle);
        if (null != uiSprite)
        {
            // The atlas is fetched by name through UIAtlasUtil.GetAtlas and assigned exactly as
            // returned.
            var atlas = UIAtlasUtil.GetAtlas(atlasName);
            uiSprite.atlas = atlas;
        }
    }

    public static void SetGaugeValueN(int wndHandle, string ctrlName, UIBasicSprite.FillDirection dir, float ratio)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetGaugeValue(wndHandle, ctrlHandle, dir, ratio);
    }

	public static void SetGaugeValue(int wndHandle, int ctrlHandle, UIBasicSprite.FillDirection dir, float ratio)
	{
		UISprite uiSprite = GameWindow.GetWindowControl<UISprite>(wndHandle, ctrlHandle);
		if (null != uiSprite)
		{
            // Direction is set before the amount. ratio is a fraction, so 0.25 with a horizontal
            // direction shows a quarter of the sprite.
            uiSprite.fillDirection = dir;
            uiSprite.fillAmount = ratio;
		}
    }
    
    public static void SetTypeN(int wndHandle, string ctrlName, UIBasicSprite.Type type)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetType(wndHandle, ctrlHandle, type);
    }

    public static void SetType(int wndHandle, int ctrlHandle, UIBasicSprite.Type type)
    {
        UISprite uiSprite = GameWindow.GetWindowControl<UISprite>(wndHandle, ctrlHandle);
        if (null != uiSprite)
        {
            uiSprite.type = type;
        }
    }
    
    public static Vector2 GetAtlasSizeN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        return GetAtlasSize(wndHandle, ctrlHandle);
    }

    public static Vector2 GetAtlasSize(int wndHandle, int ctrlHandle)
    {
        UISprite ctrlSprite = GameWindow.GetWindowControl<UISprite>(wndHandle, ctrlHandle);
        if(null == ctrlSprite) return Vector2.zero;
        UISpriteData spriteData = ctrlSprite.GetAtlasSprite();
        if (spriteData == null) return Vector2.zero;
        // The size comes from the atlas entry, not the widget, so a sprite stretched on screen
        // still reports its source size, for example 64 by 32.
        return new Vector2(spriteData.width, spriteData.height);
    }

    public static void ResetSizeN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        ResetSize(wndHandle, ctrlHandle);
    }

    public static void ResetSize(int wndHandle, int ctrlHandle)
    {
        UISprite ctrlSprite = GameWindow.GetWindowControl<UISprite>(wndHandle, ctrlHandle);
        if(null == ctrlSprite) return;
        UISpriteData spriteData = ctrlSprite.GetAtlasSprite();
        if (spriteData == null) return;
        int width = spriteData.width;
        int height = spriteData.height;
        ctrlSprite.width = width;
        ctrlSprite.height = height;
        // The widget is first sized to the atlas entry, then MakePixelPerfect lets NGUI adjust it
        // to match the source pixels.
        ctrlSprite.MakePixelPerfect();
    }

    public static void SetFillAmountN(int wndHandle, string ctrlName, double fillAmount)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetFillAmount(wndHandle, ctrlHandle, fillAmount);
    }

    public static void SetFillAmount(int wndHandle, int ctrlHandle, double fillAmount)
    {
        UISprite ctrlSprite = GameWindow.GetWindowControl<UISprite>(wndHandle, ctrlHandle);
        if (null != ctrlSprite)
        {
            // Lua numbers arrive as double and are narrowed to float, the type fillAmount uses.
            ctrlSprite.fillAmount = (float)fillAmount;
        }
    }
}
