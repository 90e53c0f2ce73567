// NGUI stand-in: UICamera turns the engine's mouse and touches into NGUI's messages to the object under the point.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject current;
        public GameObject pressed;
        public bool dragStarted;
        public float clickTime;
        internal GameObject clicked;
        internal bool isMouse;
    }

    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -100;
    public static Vector2 lastTouchPosition;
    public static Camera currentCamera;
    public static GameObject hoveredObject;
    public static GameObject selectedObject;

    static readonly Dictionary<int, MouseOrTouch> touches = new Dictionary<int, MouseOrTouch>();
    static int raycastDepressCount;
    static int raycastForceEnableCount;

    public int eventReceiverMask = -1;
    public float mouseDragThreshold = 4f;
    public float mouseClickThreshold = 10f;
    public float touchDragThreshold = 40f;
    public float touchClickThreshold = 40f;

    // [mod] While a window loads, raycasts find nothing, unless a tip dialog forces them on.
    public static bool isRaycastDepressed
    {
        get { return raycastDepressCount > 0 && raycastForceEnableCount <= 0; }
    }

    public static void IncRaycastDepressCount()
    {
        raycastDepressCount++;
    }

    public static void DecRaycastDepressCount()
    {
        raycastDepressCount--;
    }

    public static void IncRaycastForceEnableCount()
    {
        raycastForceEnableCount++;
    }

    public static void DecRaycastForceEnableCount()
    {
        raycastForceEnableCount--;
    }

    public static bool IsPressed(GameObject go)
    {
        foreach (MouseOrTouch t in touches.Values)
        {
            if (t.pressed == go)
            {
                return true;
            }
        }
        return false;
    }

    static MouseOrTouch GetTouch(int id)
    {
        MouseOrTouch t;
        if (!touches.TryGetValue(id, out t))
        {
            t = new MouseOrTouch { isMouse = id == -1 };
            touches[id] = t;
        }
        return t;
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                bool ended = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
                Process(touch.fingerId, touch.position, touch.phase == TouchPhase.Began, ended);
                if (ended)
                {
                    touches.Remove(touch.fingerId);
                }
            }
            return;
        }
        MouseOrTouch mouse = GetTouch(-1);
        GameObject over = Raycast(Input.mousePosition);
        if (mouse.pressed == null && over != hoveredObject)
        {
            lastTouchPosition = Input.mousePosition;
            Notify(hoveredObject, "OnHover", false);
            hoveredObject = over;
            Notify(hoveredObject, "OnHover", true);
        }
        // This stub reads only the left button, as id -1; NGUI's UICamera also handles the right
        // and middle buttons, as ids -2 and -3.
        Process(-1, Input.mousePosition, Input.GetMouseButtonDown(0), Input.GetMouseButtonUp(0));
    }

    // Press, drag and release of one pointer, with the click and double click that NGUI derives from them.
    void Process(int id, Vector2 pos, bool pressedNow, bool releasedNow)
    {
        MouseOrTouch t = GetTouch(id);
        GameObject last = t.current;
        t.delta = pos - t.pos;
        t.pos = pos;
        t.current = Raycast(pos);
        currentTouch = t;
        currentTouchID = id;
        currentCamera = GetComponent<Camera>();
        lastTouchPosition = pos;
        if (pressedNow)
        {
            t.pressed = t.current;
            t.dragStarted = false;
            t.totalDelta = Vector2.zero;
            Notify(t.pressed, "OnPress", true);
            if (selectedObject != t.pressed)
            {
                Notify(selectedObject, "OnSelect", false);
                selectedObject = t.pressed;
                Notify(selectedObject, "OnSelect", true);
            }
        }
        else if (t.pressed != null && t.delta != Vector2.zero)
        {
            t.totalDelta += t.delta;
            float drag = t.isMouse ? mouseDragThreshold : touchDragThreshold;
            if (!t.dragStarted && SqrLength(t.totalDelta) > drag * drag)
            {
                t.dragStarted = true;
                Notify(t.pressed, "OnDragStart", null);
                // The first drag carries the whole movement so far, so what is dragged stays under the touch.
                t.delta = t.totalDelta;
            }
            if (t.dragStarted)
            {
                if (t.current != last)
                {
                    Notify(t.current, "OnDragOver", t.pressed);
                }
                Notify(t.pressed, "OnDrag", t.delta);
            }
        }
        if (releasedNow && t.pressed != null)
        {
            GameObject pressed = t.pressed;
            t.pressed = null;
            Notify(pressed, "OnPress", false);
            // This stub sends no OnDrop or OnDragOut; NGUI's UICamera sends OnDrop to the object
            // under a dragged release.
            if (t.dragStarted)
            {
                Notify(pressed, "OnDragEnd", null);
            }
            float click = t.isMouse ? mouseClickThreshold : touchClickThreshold;
            if (pressed == t.current && SqrLength(t.totalDelta) < click * click)
            {
                Notify(pressed, "OnClick", null);
                if (t.clicked == pressed && t.clickTime + 0.35f > Time.unscaledTime)
                {
                    Notify(pressed, "OnDoubleClick", null);
                }
                t.clicked = pressed;
                t.clickTime = Time.unscaledTime;
            }
        }
        currentTouch = null;
    }

    static float SqrLength(Vector2 v)
    {
        return v.x * v.x + v.y * v.y;
    }

    static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    // The collider under the point whose widget is drawn on top: by panel depth, then widget depth, then nearness.
    GameObject Raycast(Vector2 pos)
    {
        if (isRaycastDepressed)
        {
            return null;
        }
        Camera cam = GetComponent<Camera>();
        GameObject best = null;
        long bestRank = 0;
        float bestDistance = 0f;
        // This stub finds only 3D colliders; NGUI's UICamera can also raycast 2D colliders,
        // depending on its event type.
        foreach (RaycastHit hit in Physics.RaycastAll(cam.ScreenPointToRay(pos), cam.farClipPlane - cam.nearClipPlane, cam.cullingMask & eventReceiverMask))
        {
            GameObject go = hit.collider.gameObject;
            UIWidget w = go.GetComponent<UIWidget>();
            if (w != null && (!w.isVisible || (w.inputEventFilter != null && !w.inputEventFilter(pos))))
            {
                continue;
            }
            if (w == null)
            {
                w = go.GetComponentInChildren<UIWidget>();
            }
            UIPanel p = w != null ? w.panel : NGUITools.FindInParents<UIPanel>(go);
            long rank = (p != null ? p.depth : 0) * 100000L + (w != null ? w.depth : 0);
            if (best == null || rank > bestRank || (rank == bestRank && hit.distance < bestDistance))
            {
                best = go;
                bestRank = rank;
                bestDistance = hit.distance;
            }
        }
        return best;
    }
}
