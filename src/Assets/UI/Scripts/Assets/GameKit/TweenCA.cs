using UnityEngine;

namespace GameKit
{
    // Tweens the colour with its alpha (red, green, blue, alpha) of the NGUI widget on its object.
    public class TweenCA : TweenVec4
    {
        static public TweenCA Add(GameObject g, float duration, Vector4 to)
        {
            return Add<TweenCA>(g, duration, to);
        }

        override public Vector4 value
        {
            get
            {
                Color c = GetComponent<UIWidget>().color;
                return new Vector4(c.r, c.g, c.b, c.a);
            }
            // Vector4 x, y, z and w map to r, g, b and a, so colour and fade move together in one
            // tween.
            set { GetComponent<UIWidget>().color = new Color(value.x, value.y, value.z, value.w); }
        }
    }
}
