// NGUI stand-in: UIScrollBar, a progress bar whose value is a scroll position and whose bar size is the shown share.
using UnityEngine;

public class UIScrollBar : UISlider
{
    [SerializeField] float mSize = 1f;

    public float barSize
    {
        get { return mSize; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v != mSize)
            {
                mSize = v;
                ForceUpdate();
            }
        }
    }

    // The bar's length shows the share of the contents in view.
    public override void ForceUpdate()
    {
        Fill(mSize);
    }
}
