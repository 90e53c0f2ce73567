// NGUI stand-in: UIRect, the base of widgets and panels: an alpha that multiplies down the tree, and a depth.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    // [mod] MoveToUnderTopmost counts down from this depth; MoveToFront stays in the band below it.
    public const int TopmostDepth = 1000000;

    public abstract float alpha { get; set; }

    public abstract int depth { get; set; }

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

    // [mod]
    public void MoveToUnderTopmost(int depthUnderTopmost)
    {
        depth = TopmostDepth - depthUnderTopmost;
    }

    // [mod] Called by the GameWindow this rect registered with when the window is destroyed.
    public virtual void OnGameWindowDestroy()
    {
    }
}
