// NGUI stand-in: UIProgressBar, a value from 0 to 1 shown by the foreground widget's fill, with onChange callbacks.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection
    {
        LeftToRight,
        RightToLeft,
        BottomToTop,
        TopToBottom,
    }

    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public FillDirection fillDirection = FillDirection.LeftToRight;
    public int numberOfSteps;

    [SerializeField] protected float mValue = 1f;
    int mFullSize = -1;

    // Set values are clamped to 0..1 and, with steps, snapped to the nearest step; a change updates the fill and calls onChange.
    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (numberOfSteps > 1)
            {
                v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
            }
            if (v != mValue)
            {
                mValue = v;
                ForceUpdate();
                if (current == null)
                {
                    current = this;
                    EventDelegate.Execute(onChange);
                    current = null;
                }
            }
        }
    }

    public override float valueF
    {
        get { return value; }
        set { this.value = value; }
    }

    protected bool isHorizontal
    {
        get { return fillDirection == FillDirection.LeftToRight || fillDirection == FillDirection.RightToLeft; }
    }

    protected virtual void Start()
    {
        ForceUpdate();
    }

    public virtual void ForceUpdate()
    {
        Fill(mValue);
    }

    // A filled sprite shows the share as its fill amount; another foreground widget takes that share of its full length.
    protected void Fill(float share)
    {
        if (foregroundWidget == null)
        {
            return;
        }
        UIBasicSprite sprite = foregroundWidget as UIBasicSprite;
        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
        {
            sprite.fillAmount = share;
            return;
        }
        if (mFullSize < 0)
        {
            mFullSize = isHorizontal ? foregroundWidget.width : foregroundWidget.height;
        }
        int size = Mathf.RoundToInt(mFullSize * share);
        if (isHorizontal)
        {
            foregroundWidget.width = size;
        }
        else
        {
            foregroundWidget.height = size;
        }
    }
}
