using UnityEngine;

namespace GameKit
{
    // Tweens the height of the NGUI widget on its object.
    public class TweenH : TweenVec1
    {
        static public TweenH Add(GameObject g, float duration, float to)
        {
            return Add<TweenH>(g, duration, to);
        }

        override public float value
        {
            get { return GetComponent<UIWidget>().height; }
            // Height is whole pixels. Mathf.RoundToInt rounds halves to even, so 10.5 becomes 10
            // and 11.5 becomes 12; get returns the rounded value.
            set { GetComponent<UIWidget>().height = Mathf.RoundToInt(value); }
        }
    }
}
