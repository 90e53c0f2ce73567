using UnityEngine;

namespace GameKit
{
    // Tweens the fill amount of the NGUI sprite on its object.
    public class TweenFillAmount : TweenVec1
    {
        static public TweenFillAmount Add(GameObject g, float duration, float to)
        {
            return Add<TweenFillAmount>(g, duration, to);
        }

        override public float value
        {
            get { return GetComponent<UIBasicSprite>().fillAmount; }
            // NGUI clamps fillAmount to 0..1, so a target above 1 holds at a full fill.
            set { GetComponent<UIBasicSprite>().fillAmount = value; }
        }
    }
}
