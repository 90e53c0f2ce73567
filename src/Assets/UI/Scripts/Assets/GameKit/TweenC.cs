/*
 * Animates a widget's colour as a Vector3 through TweenVec3; every Add overload ends in
 * Add<TweenC> with red, green and blue.
 */
using UnityEngine;

namespace GameKit
{
    // Tweens the colour (red, green, blue) of the NGUI widget on its object; its alpha stays.
    public class TweenC : TweenVec3
    {
        static public TweenC Add(GameObject g, float duration, Vector3 to)
        {
            return Add<TweenC>(g, duration, to);
        }

        static public TweenC Add(GameObject g, float duration, Color to)
        {
            return Add(g, duration, new Vector3(to.r, to.g, to.b));
        }

        static public TweenC Add(GameObject g, float duration, float r, float gr, float b)
        {
            return Add(g, duration, new Vector3(r, gr, b));
        }

        override public Vector3 value
        {
            get
            {
                Color c = GetComponent<UIWidget>().color;
                return new Vector3(c.r, c.g, c.b);
            }
            set
            {
                UIWidget w = GetComponent<UIWidget>();
                // The alpha is read back from the widget on each write, so only red, green and
                // blue change: value (1, 0, 0) on colour (0, 0, 1, 0.5) gives (1, 0, 0, 0.5).
                w.color = new Color(value.x, value.y, value.z, w.color.a);
            }
        }
    }
}
