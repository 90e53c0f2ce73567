// UnityEngine stand-in: FontStyle, the style a label asks of its font.
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic,
    }
}
