// NGUI stand-in: UIRect, the base of widgets and panels: an alpha that multiplies down the tree, and a depth.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    // [mod] MoveToUnderTopmost counts down from this depth; MoveToFront stays in the band below it.
    public const int TopmostDepth = 1000000;

    public abstract float alpha { get; set; }

    public abstract int depth { get; set; }

    // Corners in the rect's own space: bottom-left, top-left, top-right, bottom-right.
    public abstract Vector3[] localCorners { get; }

    // The nearest rect above this object.
    public UIRect parent
    {
        get
        {
            Transform t = transform.parent;
            return t == null ? null : NGUITools.FindInParents<UIRect>(t.gameObject);
        }
    }

    public float finalAlpha
    {
        get
        {
            UIRect p = parent;
            return p == null ? alpha : p.finalAlpha * alpha;
        }
    }

    // Parent and panel are looked up when read, so there is nothing cached to refresh.
    public void ParentHasChanged()
    {
    }

    // Rects have no anchors here, so there is nothing to follow.
    public void UpdateAnchors()
    {
    }

    // [mod]
    public void MoveToUnderTopmost(int depthUnderTopmost)
    {
        depth = TopmostDepth - depthUnderTopmost;
    }

    // [mod]
    public void MoveTopMost(int depthInTopMostGroup)
    {
        depth = TopmostDepth + depthInTopMostGroup;
    }

    // [mod] Above (or below) the rects it is drawn among, below the topmost band.
    public void MoveToFront()
    {
        int top = 0;
        foreach (UIRect r in Peers())
        {
            top = Mathf.Max(top, r.depth);
        }
        depth = top + 1;
    }

    public void MoveToBottom()
    {
        int bottom = 0;
        foreach (UIRect r in Peers())
        {
            bottom = Mathf.Min(bottom, r.depth);
        }
        depth = bottom - 1;
    }

    // [mod] The widgets below this one take the depths after its own, in the order of the tree.
    public void AutoDepthChild()
    {
        int next = depth;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
        {
            if (w != this)
            {
                w.depth = ++next;
            }
        }
    }

    // The other rects of this kind drawn with this one (the panels, or the widgets of its panel), outside the topmost band.
    System.Collections.Generic.IEnumerable<UIRect> Peers()
    {
        UIPanel panel = this is UIWidget ? ((UIWidget)this).panel : null;
        foreach (UIRect r in this is UIPanel ? (UIRect[])FindObjectsOfType<UIPanel>() : (panel != null ? panel.GetComponentsInChildren<UIWidget>() : new UIWidget[0]))
        {
            if (r != this && r.depth < TopmostDepth / 2 && r.depth > -TopmostDepth / 2)
            {
                yield return r;
            }
        }
    }

    // [mod] Called by the GameWindow this rect registered with when the window is destroyed.
    public virtual void OnGameWindowDestroy()
    {
    }
}
