/*
 * Calls Callback once after Interval seconds of frame time, then removes itself. Reset restarts
 * the count with a new callback and delay.
 */
using UnityEngine;
using System;

namespace GameKit
{
    public class CallBackOnce : MonoBehaviour
    {
        public float Interval = 0.2f;

        public Action Callback;

        private float tmpTime = 0;

        public void Reset(Action callback, float interval)
        {
            tmpTime = 0;
            Callback = callback;
            Interval = interval;
        }

        void Update()
        {
            tmpTime += Time.deltaTime;
            if (tmpTime >= Interval)
            {
                if (Callback != null) Callback();
                // Immediate removal keeps Update from firing the callback again.
                NGUITools.DestroyImmediate(this);
            }
        }
    }
}
