// NGUI stand-in: UIDragScrollView, which passes presses, drags and the wheel on its object to the scroll view above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    UIScrollView Find()
    {
        if (scrollView == null)
        {
            scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        }
        return scrollView;
    }

    void OnPress(bool pressed)
    {
        if (enabled && Find() != null)
        {
            scrollView.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && Find() != null)
        {
            scrollView.Drag();
        }
    }

    void OnScroll(float delta)
    {
        if (enabled && Find() != null)
        {
            scrollView.Scroll(delta);
        }
    }
}
