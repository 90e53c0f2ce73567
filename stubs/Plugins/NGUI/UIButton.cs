// NGUI stand-in: buttons: UIButtonColor colours its target by state, UIButton also swaps sprites and runs onClick.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
    // [mod] The container's value as one number (a progress bar's or slider's value), for tweens and Lua.
    public virtual float valueF { get; set; }
}

public class UIButtonColor : UIWidgetContainer
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    protected State mState;
    Color mDefaultColor;
    bool mInitDone;

    public State state
    {
        get { return mState; }
        set { SetState(value); }
    }

    public Color defaultColor
    {
        get { Init(); return mDefaultColor; }
        set { Init(); mDefaultColor = value; }
    }

    public virtual bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    void Init()
    {
        if (!mInitDone)
        {
            mInitDone = true;
            OnInit();
        }
    }

    protected virtual void OnInit()
    {
        if (tweenTarget == null)
        {
            tweenTarget = gameObject;
        }
        UIWidget w = tweenTarget.GetComponent<UIWidget>();
        // This stub reads only a UIWidget's colour and otherwise falls back to white; NGUI's
        // UIButtonColor also reads a renderer's material colour or a light's colour.
        mDefaultColor = w != null ? w.color : Color.white;
    }

    protected virtual void OnHover(bool isOver)
    {
        if (isEnabled)
        {
            SetState(isOver ? State.Hover : State.Normal);
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (isEnabled)
        {
            SetState(isPressed ? State.Pressed : UICamera.hoveredObject == gameObject ? State.Hover : State.Normal);
        }
    }

    public virtual void SetState(State s)
    {
        Init();
        mState = s;
        UIWidget w = tweenTarget.GetComponent<UIWidget>();
        if (w != null)
        {
            // This stub sets the colour at once; NGUI's UIButtonColor instead tweens it with
            // TweenColor over its duration.
            w.color = s == State.Hover ? hover : s == State.Pressed ? pressed : s == State.Disabled ? disabledColor : mDefaultColor;
        }
    }
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    // Enabled while the script and its collider are.
    public override bool isEnabled
    {
        get
        {
            // This stub checks only a 3D Collider; NGUI's UIButton also accepts an enabled
            // Collider2D.
            Collider c = GetComponent<Collider>();
            return enabled && (c == null || c.enabled);
        }
        set
        {
            Collider c = GetComponent<Collider>();
            if (c != null)
            {
                c.enabled = value;
            }
            else
            {
                enabled = value;
            }
            SetState(value ? State.Normal : State.Disabled);
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        UISprite sprite = tweenTarget.GetComponent<UISprite>();
        if (string.IsNullOrEmpty(normalSprite) && sprite != null)
        {
            normalSprite = sprite.spriteName;
        }
    }

    public override void SetState(State s)
    {
        base.SetState(s);
        string name = s == State.Hover ? hoverSprite : s == State.Pressed ? pressedSprite : s == State.Disabled ? disabledSprite : normalSprite;
        UISprite sprite = tweenTarget.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(name))
        {
            sprite.spriteName = name;
        }
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }
}
