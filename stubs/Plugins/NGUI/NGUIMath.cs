// NGUI stand-in: NGUIMath, the bounds of the widgets under an object.
using UnityEngine;

public static class NGUIMath
{
    // The box around the active widgets under content, in relativeTo's space; empty at the origin when there are none.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            foreach (Vector3 corner in w.localCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
                if (!any)
                {
                    b = new Bounds(p, Vector3.zero);
                    any = true;
                }
                b.Encapsulate(p);
            }
        }
        return b;
    }
}
