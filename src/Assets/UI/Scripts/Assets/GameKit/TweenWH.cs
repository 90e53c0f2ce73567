/*
 * Animates a widget's width and height together as a Vector2 through TweenVec2; reads give the
 * current size and writes round each part to whole pixels.
 */
using UnityEngine;

namespace GameKit
{
    // Tweens the width and height of the NGUI widget on its object.
    public class TweenWH : TweenVec2
    {
        static public TweenWH Add(GameObject g, float duration, Vector2 to)
        {
            return Add<TweenWH>(g, duration, to);
        }

        override public Vector2 value
        {
            get
            {
                UIWidget w = GetComponent<UIWidget>();
                return new Vector2(w.width, w.height);
            }
            set
            {
                UIWidget w = GetComponent<UIWidget>();
                // Mathf.RoundToInt sends halves to the even integer, so 10.5 becomes 10 and 11.5
                // becomes 12.
                w.width = Mathf.RoundToInt(value.x);
                w.height = Mathf.RoundToInt(value.y);
            }
        }
    }
}
