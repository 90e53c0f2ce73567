// NGUI stand-in: UIPanel, which orders and fades the widgets under it, and UIRoot, which scales the UI to the screen.
using UnityEngine;

public class UIPanel : UIRect
{
    public enum Clipping
    {
        None,
        TextureMask,
        SoftClip,
        ConstrainButDontClip,
    }

    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth;
    [SerializeField] Clipping mClipping = Clipping.None;
    [SerializeField] Vector4 mClipRange;
    [SerializeField] Vector2 mClipOffset;
    UIWidget mFloatWidget;
    Vector3 mFloatPosition;

    // [mod]
    public GameWindow GameWindow;
    public int sortingOrder;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public override int depth
    {
        get { return mDepth; }
        // The depth is only stored here; NGUI also re-sorts its list of panels by depth when it
        // changes.
        set { mDepth = value; }
    }

    public Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    // The clipped area before the offset: centre x, y and size z, w.
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    // How far the clipped area has moved; scroll views move the panel one way and the offset the other. The float widget moves with it.
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            mClipOffset = value;
            if (mFloatWidget != null)
            {
                mFloatWidget.transform.position = transform.TransformPoint(mFloatPosition + (Vector3)mClipOffset);
            }
        }
    }

    // The clipped area with its offset, or the whole screen without clipping.
    public Vector4 finalClipRegion
    {
        get
        {
            if (mClipping == Clipping.None)
            {
                Vector2 size = GetViewSize();
                return new Vector4(0f, 0f, size.x, size.y);
            }
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    public float width
    {
        get { return GetViewSize().x; }
    }

    public float height
    {
        get { return GetViewSize().y; }
    }

    // The size of the clipped area, or of the screen in the UI root's units without clipping.
    public Vector2 GetViewSize()
    {
        if (mClipping != Clipping.None)
        {
            return new Vector2(mClipRange.z, mClipRange.w);
        }
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        float h = root != null ? root.activeHeight : Screen.height;
        return new Vector2(h * Screen.width / Screen.height, h);
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 r = finalClipRegion;
            float x0 = r.x - r.z / 2, x1 = r.x + r.z / 2, y0 = r.y - r.w / 2, y1 = r.y + r.w / 2;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    // The view's corners in world space.
    public Vector3[] worldCorners
    {
        get { return System.Array.ConvertAll(localCorners, transform.TransformPoint); }
    }

    // [mod] The widget stays where it is in the clipped view while the clip offset changes.
    public void SetFloatWidget(UIWidget widget)
    {
        mFloatWidget = widget;
        if (widget != null)
        {
            mFloatPosition = transform.InverseTransformPoint(widget.transform.position) - (Vector3)mClipOffset;
        }
    }

    // The render queue of render ID 0: NGUI's first transparent queue.
    const int StartingRenderQueue = 3000;

    bool mRenderIDDirty = true;

    // [mod] Widgets changed their draw order: the panel gives out render IDs and draw calls again at the end of the frame.
    public void OnRenderIDDirty(int renderID)
    {
        mRenderIDDirty = true;
    }

    void LateUpdate()
    {
        if (!mRenderIDDirty)
        {
            return;
        }
        mRenderIDDirty = false;
        SetAndUpdateRenderID(0);
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
        {
            if (w.panel == this)
            {
                w.UpdateDrawCall(StartingRenderQueue + (int)w.renderID);
            }
        }
    }

    // [mod] Puts the panel above every other panel below the topmost band.
    public void MoveToFront()
    {
        int top = 0;
        foreach (UIPanel p in FindObjectsOfType<UIPanel>())
        {
            if (p != this && p.mDepth < TopmostDepth / 2)
            {
                top = Mathf.Max(top, p.mDepth);
            }
        }
        mDepth = top + 1;
    }
}

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        Flexible,
        Constrained,
    }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth;
    public bool fitHeight = true;

    // The UI height in units that fills the screen: the screen's pixels when flexible, the design size when constrained.
    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.Flexible)
            {
                return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
            }
            float screenAspect = Screen.width / (float)Screen.height;
            if (fitWidth && (!fitHeight || screenAspect < manualWidth / (float)manualHeight))
            {
                return Mathf.RoundToInt(manualWidth / screenAspect);
            }
            // With neither fitWidth nor fitHeight set this gives manualHeight, unlike NGUI, which
            // then gives manualWidth / screen aspect when the screen is wider than manualWidth /
            // manualHeight.
            return manualHeight;
        }
    }

    void Start()
    {
        Update();
    }

    // An orthographic camera of size 1 under the root then shows activeHeight units from bottom to top.
    void Update()
    {
        float s = 2f / activeHeight;
        transform.localScale = new Vector3(s, s, s);
    }
}
