// UnityEngine stand-in: Input, the mouse, touches and keys as the device (the start program or a test) feeds them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>();
        static readonly HashSet<int> down = new HashSet<int>();
        static readonly HashSet<int> up = new HashSet<int>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition;

        public static bool GetMouseButton(int button)
        {
            return held.Contains(button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return down.Contains(button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return up.Contains(button);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        // Device side: a mouse button goes down or up at a screen point; Down/Up hold for the next frame.
        public static void FeedMouse(Vector2 position, int button, bool pressed)
        {
            mousePosition = position;
            if (pressed && held.Add(button))
            {
                down.Add(button);
            }
            else if (!pressed && held.Remove(button))
            {
                up.Add(button);
            }
        }

        public static void FeedKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        // A finger touches, moves or lifts; an ended touch is gone after the next frame.
        public static void FeedTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            int i = touches.FindIndex(t => t.fingerId == fingerId);
            Touch touch = i < 0 ? new Touch { fingerId = fingerId, position = position } : touches[i];
            touch.deltaPosition = position - touch.position;
            touch.position = position;
            touch.phase = phase;
            if (i < 0)
            {
                touches.Add(touch);
            }
            else
            {
                touches[i] = touch;
            }
        }

        // Called by the player loop once a frame has run.
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            keysDown.Clear();
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
            {
                Touch t = touches[i];
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                touches[i] = t;
            }
        }
    }
}
