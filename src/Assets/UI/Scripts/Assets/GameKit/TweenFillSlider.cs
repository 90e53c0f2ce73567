using UnityEngine;

namespace GameKit
{
    // Tweens the value of the NGUI slider or progress bar on its object.
    public class TweenFillSlider : TweenVec1
    {
        static public TweenFillSlider Add(GameObject g, float duration, float to)
        {
            return Add<TweenFillSlider>(g, duration, to);
        }

        override public float value
        {
            get { return GetComponent<UIProgressBar>().value; }
            // UISlider derives from UIProgressBar, so sliders work too. The value is clamped to
            // 0..1.
            set { GetComponent<UIProgressBar>().value = value; }
        }
    }
}
