// NGUI stand-in: UISlider, a progress bar the user sets by pressing and dragging along it.
using UnityEngine;

public class UISlider : UIProgressBar
{
    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            SetByTouch();
        }
    }

    void OnDrag(Vector2 delta)
    {
        SetByTouch();
    }

    // The touch's place along the slider's widget (the background, else the foreground) becomes the value.
    void SetByTouch()
    {
        UIWidget w = backgroundWidget != null ? backgroundWidget : foregroundWidget;
        if (w == null || UICamera.currentCamera == null || UICamera.currentTouch == null)
        {
            return;
        }
        Vector3 world = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
        Vector3 local = w.transform.InverseTransformPoint(world);
        Vector3[] c = w.localCorners;
        float v = isHorizontal ? (local.x - c[0].x) / (c[2].x - c[0].x) : (local.y - c[0].y) / (c[2].y - c[0].y);
        value = fillDirection == FillDirection.RightToLeft || fillDirection == FillDirection.TopToBottom ? 1f - v : v;
    }
}
