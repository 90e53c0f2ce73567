using UnityEngine;

namespace GameKit
{
    // Tweens the alpha of the NGUI widget or panel on its object.
    public class TweenA : TweenVec1
    {
        static public TweenA Add(GameObject g, float duration, float to)
        {
            return Add<TweenA>(g, duration, to);
        }

        override public float value
        {
            // The UIRect is looked up on every get and set. Without one on the object, this
            // throws.
            get { return GetComponent<UIRect>().alpha; }
            set { GetComponent<UIRect>().alpha = value; }
        }
    }
}
