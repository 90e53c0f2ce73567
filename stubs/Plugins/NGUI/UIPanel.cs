// NGUI stand-in: UIPanel, which orders and fades the widgets under it, and UIRoot, which scales the UI to the screen.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth;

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
        set { mDepth = value; }
    }

    // Without clipping a panel shows the whole screen, in the UI root's units around its centre.
    public override Vector3[] localCorners
    {
        get
        {
            UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
            float h = root != null ? root.activeHeight : Screen.height;
            float w = h * Screen.width / Screen.height;
            return new[] { new Vector3(-w / 2, -h / 2), new Vector3(-w / 2, h / 2), new Vector3(w / 2, h / 2), new Vector3(w / 2, -h / 2) };
        }
    }

    // [mod] Widgets changed their draw order; nothing is drawn, so there is nothing to rebuild.
    public void OnRenderIDDirty(int renderID)
    {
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
