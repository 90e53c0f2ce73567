// NGUI stand-in: UISpriteData, one sprite of an atlas: its name and its place and size in the atlas texture.
using System;

[Serializable]
public class UISpriteData
{
    /// <summary>
    /// NGUI's UISpriteData also has border and padding fields; this one has none.
    /// </summary>
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
}
