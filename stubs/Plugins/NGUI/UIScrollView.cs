// NGUI stand-in: UIScrollView, a clipped panel whose contents are dragged, scrolled and kept within the contents' bounds.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    public enum ShowCondition
    {
        Always,
        OnlyIfNeeded,
        WhenDragging,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    public float scrollWheelFactor = 0.25f;

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onStoppedMoving;

    protected Transform mTrans;
    protected UIPanel mPanel;
    protected Bounds mBounds;
    protected bool mCalculatedBounds;
    bool mPressed;
    bool mDragStarted;
    bool mIgnoreCallbacks;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = GetComponent<UIPanel>();
            }
            return mPanel;
        }
    }

    // The contents' bounds in the panel's space, measured once until invalidated.
    public virtual Bounds bounds
    {
        get
        {
            if (!mCalculatedBounds)
            {
                mCalculatedBounds = true;
                mTrans = transform;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(mTrans, mTrans);
            }
            return mBounds;
        }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    void Awake()
    {
        mTrans = transform;
    }

    void Start()
    {
        if (horizontalScrollBar != null)
        {
            EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
        }
        if (verticalScrollBar != null)
        {
            EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
        }
        UpdateScrollbars(true);
    }

    public void InvalidateBounds()
    {
        mCalculatedBounds = false;
    }

    // The visible area in the panel's space: bottom-left and top-right.
    void View(out Vector3 min, out Vector3 max)
    {
        Vector3[] c = panel.localCorners;
        min = c[0];
        max = c[2];
    }

    // Moves the panel and its clipping the opposite way, so the contents move under a view that stays put.
    public virtual void MoveRelative(Vector3 relative)
    {
        if (mTrans == null)
        {
            mTrans = transform;
        }
        mTrans.localPosition += relative;
        panel.clipOffset -= new Vector2(relative.x, relative.y);
        UpdateScrollbars(false);
    }

    // A move given in world space.
    public void MoveAbsolute(Vector3 absolute)
    {
        Vector3 a = transform.InverseTransformPoint(absolute);
        Vector3 b = transform.InverseTransformPoint(Vector3.zero);
        MoveRelative(a - b);
    }

    // The panel move that brings the view inside the contents, or lines up contents smaller than the view with its left and top edges.
    Vector3 ConstrainOffset()
    {
        Bounds b = bounds;
        Vector3 vmin, vmax;
        View(out vmin, out vmax);
        Vector3 d = Vector3.zero;
        if (b.size.x < vmax.x - vmin.x)
        {
            d.x = vmin.x - b.min.x;
        }
        else
        {
            d.x = Mathf.Min(0f, vmin.x - b.min.x) + Mathf.Max(0f, vmax.x - b.max.x);
        }
        if (b.size.y < vmax.y - vmin.y)
        {
            d.y = vmax.y - b.max.y;
        }
        else
        {
            d.y = Mathf.Min(0f, vmin.y - b.min.y) + Mathf.Max(0f, vmax.y - b.max.y);
        }
        return d;
    }

    public bool RestrictWithinBounds(bool instant)
    {
        return RestrictWithinBounds(instant, true, true);
    }

    // Brings the contents back within the view, at once or by a spring; false when they already are.
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        Vector3 d = ConstrainOffset();
        if (!horizontal || !canMoveHorizontally)
        {
            d.x = 0f;
        }
        if (!vertical || !canMoveVertically)
        {
            d.y = 0f;
        }
        if (Mathf.Abs(d.x) < 0.01f && Mathf.Abs(d.y) < 0.01f)
        {
            return false;
        }
        if (instant)
        {
            DisableSpring();
            MoveRelative(d);
        }
        else
        {
            SpringPanel.Begin(gameObject, transform.localPosition + d, 13f);
        }
        return true;
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.enabled = false;
        }
    }

    // The scroll bars show where the view lies along the contents (0 = left or top) and what share of them it shows.
    public virtual void UpdateScrollbars(bool recalculateBounds)
    {
        if (recalculateBounds)
        {
            InvalidateBounds();
        }
        if (horizontalScrollBar == null && verticalScrollBar == null)
        {
            return;
        }
        Bounds b = bounds;
        Vector3 vmin, vmax;
        View(out vmin, out vmax);
        mIgnoreCallbacks = true;
        SetBar(horizontalScrollBar, b.size.x, vmax.x - vmin.x, vmin.x - b.min.x);
        SetBar(verticalScrollBar, b.size.y, vmax.y - vmin.y, b.max.y - vmax.y);
        mIgnoreCallbacks = false;
    }

    static void SetBar(UIProgressBar bar, float content, float view, float fromStart)
    {
        if (bar == null)
        {
            return;
        }
        float range = content - view;
        bar.value = range > 0f ? fromStart / range : 0f;
        UIScrollBar sb = bar as UIScrollBar;
        if (sb != null)
        {
            sb.barSize = content > 0f ? Mathf.Clamp01(view / content) : 1f;
        }
    }

    // Places the view at a share of the contents' scrollable range: x from the left, y from the top.
    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        DisableSpring();
        Bounds b = bounds;
        Vector3 vmin, vmax;
        View(out vmin, out vmax);
        Vector3 d = Vector3.zero;
        if (canMoveHorizontally)
        {
            d.x = vmin.x - (b.min.x + x * (b.size.x - (vmax.x - vmin.x)));
        }
        if (canMoveVertically)
        {
            d.y = vmax.y - (b.max.y - y * (b.size.y - (vmax.y - vmin.y)));
        }
        mIgnoreCallbacks = true;
        MoveRelative(d);
        mIgnoreCallbacks = false;
        if (updateScrollbars)
        {
            UpdateScrollbars(false);
        }
    }

    // Puts the contents back at their start (left, top).
    public void ResetPosition()
    {
        InvalidateBounds();
        SetDragAmount(0f, 0f, false);
        UpdateScrollbars(false);
    }

    // [mod] As ResetPosition, with the spring moving the contents there.
    public void ResetPositionAnimate()
    {
        InvalidateBounds();
        Vector3 start = transform.localPosition;
        SetDragAmount(0f, 0f, false);
        Vector3 target = transform.localPosition;
        MoveRelative(start - target);
        SpringPanel.Begin(gameObject, target, 13f);
    }

    // [mod] After the contents changed, keeps the view where it was, only brought back within the new bounds.
    public void ResetPositionToOld()
    {
        InvalidateBounds();
        RestrictWithinBounds(true);
        UpdateScrollbars(false);
    }

    // Follows the scroll bars again after the contents changed.
    public void UpdatePosition()
    {
        InvalidateBounds();
        OnScrollBar();
    }

    public void OnScrollBar()
    {
        if (!mIgnoreCallbacks)
        {
            float x = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
            float y = verticalScrollBar != null ? verticalScrollBar.value : 0f;
            SetDragAmount(x, y, false);
        }
    }

    // The mouse wheel moves the view by a share of its size; the contents stay within bounds.
    public void Scroll(float delta)
    {
        Vector3 vmin, vmax;
        View(out vmin, out vmax);
        Vector3 d = Vector3.zero;
        if (canMoveVertically)
        {
            d.y = -delta * scrollWheelFactor * (vmax.y - vmin.y);
        }
        else if (canMoveHorizontally)
        {
            d.x = delta * scrollWheelFactor * (vmax.x - vmin.x);
        }
        MoveRelative(d);
        if (restrictWithinPanel)
        {
            RestrictWithinBounds(true);
        }
    }

    // A press on the contents (through UIDragScrollView) measures them again and starts a drag; the release ends it, springing back within bounds.
    public void Press(bool pressed)
    {
        if (pressed)
        {
            mPressed = true;
            mDragStarted = false;
            InvalidateBounds();
            DisableSpring();
            return;
        }
        if (!mPressed)
        {
            return;
        }
        mPressed = false;
        bool instant = dragEffect == DragEffect.None;
        bool springing = restrictWithinPanel && RestrictWithinBounds(instant) && !instant;
        if (mDragStarted)
        {
            mDragStarted = false;
            if (onDragFinished != null)
            {
                onDragFinished();
            }
        }
        if (!springing && onStoppedMoving != null)
        {
            onStoppedMoving();
        }
    }

    // Moves the contents with the current touch, along the directions the scroll view allows.
    public void Drag()
    {
        UICamera.MouseOrTouch t = UICamera.currentTouch;
        Camera cam = UICamera.currentCamera;
        if (!mPressed || t == null || cam == null || transform.parent == null)
        {
            return;
        }
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null)
            {
                onDragStarted();
            }
        }
        Transform parent = transform.parent;
        Vector3 d = parent.InverseTransformPoint(cam.ScreenToWorldPoint(t.pos)) - parent.InverseTransformPoint(cam.ScreenToWorldPoint(t.pos - t.delta));
        d.z = 0f;
        if (movement == Movement.Custom)
        {
            d.x *= customMovement.x;
            d.y *= customMovement.y;
        }
        if (!canMoveHorizontally)
        {
            d.x = 0f;
        }
        if (!canMoveVertically)
        {
            d.y = 0f;
        }
        MoveRelative(d);
    }
}
