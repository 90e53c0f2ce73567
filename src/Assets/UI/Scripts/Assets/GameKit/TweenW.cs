using UnityEngine;

namespace GameKit
{
    // Tweens the width of the NGUI widget on its object.
    public class TweenW : TweenVec1
    {
        static public TweenW Add(GameObject g, float duration, float to)
        {
            return Add<TweenW>(g, duration, to);
        }

        override public float value
        {
            get { return GetComponent<UIWidget>().width; }
            // Width is whole pixels, rounded halves to even: 99.5 becomes 100 and 98.5 becomes 98.
            set { GetComponent<UIWidget>().width = Mathf.RoundToInt(value); }
        }
    }
}
