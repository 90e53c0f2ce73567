// NGUI stand-in: UIToggle, a checkbox (or, with a group, a radio button) whose active sprite shows its state.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    static readonly List<UIToggle> list = new List<UIToggle>();

    public static UIToggle current;

    public int group;
    public UIWidget activeSprite;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive = true;
    bool mStarted;

    // Turning on a toggle of a group turns the others of its group off; a change shows on the sprite and calls onChange.
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted)
            {
                startsActive = value;
            }
            else if (mIsActive != value)
            {
                Set(value, true);
            }
        }
    }

    void Set(bool state, bool notify)
    {
        mIsActive = state;
        if (state && group != 0)
        {
            foreach (UIToggle t in list.ToArray())
            {
                if (t != this && t.group == group && t.mIsActive)
                {
                    t.Set(false, true);
                }
            }
        }
        if (activeSprite != null)
        {
            activeSprite.alpha = state ? 1f : 0f;
        }
        if (notify)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    void OnEnable()
    {
        list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    void Start()
    {
        mStarted = true;
        Set(startsActive, false);
    }

    // A click flips a checkbox; a radio button of a group only turns on.
    void OnClick()
    {
        if (enabled && (group == 0 || !value))
        {
            value = !value;
        }
    }
}
