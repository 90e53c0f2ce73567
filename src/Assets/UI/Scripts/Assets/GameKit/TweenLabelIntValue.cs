using UnityEngine;

namespace GameKit
{
    // Counts a whole number from "from" to "to" in the NGUI label on its object, written through a format ("{0}" by default).
    public class TweenLabelIntValue : TweenVec1
    {
        /// <summary>
        /// This keeps the unrounded value so the tween advances smoothly between whole numbers.
        /// </summary>
        float count;
        string format = "{0}";

        static public TweenLabelIntValue Add(GameObject g, float duration, float to)
        {
            return Add<TweenLabelIntValue>(g, duration, to);
        }

        public TweenLabelIntValue WithFormat(string format)
        {
            this.format = format;
            return this;
        }

        override public float value
        {
            get { return count; }
            set
            {
                count = value;
                // With format "{0} gold", 41.6 shows "42 gold". A format that refers to {1} or
                // higher throws FormatException.
                GetComponent<UILabel>().text = string.Format(format, Mathf.RoundToInt(value));
            }
        }
    }
}
