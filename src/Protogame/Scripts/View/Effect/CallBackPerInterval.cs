/*
 * Repeating timer: while Doing is true and Callback is set, it adds up frame time and calls
 * Callback every Interval seconds. While it is paused, time does not accumulate.
 */
using UnityEngine;
using System;

namespace GameKit
{
    public class CallBackPerInterval : MonoBehaviour
    {
        public float Interval = 0.2f;
        public string Key = string.Empty;

        public Action Callback;

        public bool Doing = false;

        private float tmpTime = 0;
        // Use this for initialization
        void Start ()
        {

        }

        public void Reset(Action callback, float interval)
        {
            Doing = true;
            tmpTime = 0;
            Callback = callback;
            Interval = interval;
        }

        // Update is called once per frame
        void Update ()
        {
            if (Doing && Callback != null)
            {
                tmpTime += Time.deltaTime;
                if (tmpTime >= Interval)
                {
                    Callback();
                    // The count is zeroed rather than reduced by Interval, so any overshoot is
                    // dropped and at most one call happens per frame.
                    tmpTime = 0;
                }
            }
        }
    }
}
