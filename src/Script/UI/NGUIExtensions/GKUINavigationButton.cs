/*
 * NGUI button that shows one of several NavigationButtonType styles by swapping its UISprite name
 * and restyling its label. The style shown is CurrentType while the collider is enabled and
 * DisabledType otherwise, so SetEnabled both blocks clicks and changes the look. Selected switches
 * CurrentType between SelectedType and UnselectedType only when CanSelected is true. A click
 * reports first to OnSelected, which GKUINavigationGroup sets, then to an optional Lua handler.
 */
using UnityEngine;
using SLua;
using System;
using GameKit;

[RequireComponent( typeof( BoxCollider ) )]
[ExecuteInEditMode]
[RequireComponent( typeof( UISprite ) )]
[RequireComponent( typeof( PlayAudio ) )]
[RequireComponent( typeof( ColiderExpander ) )]
[RequireComponent( typeof( ButtonEffectFunction ) )]
public class GKUINavigationButton: MonoBehaviour {
    /// <summary>
    /// GKUINavigationGroup matches on this ID to select, enable or hide buttons.
    /// </summary>
    public int ID = 0;
    public NavigationButtonType UnselectedType;
    public NavigationButtonType SelectedType = NavigationButtonType.SquareYellow;
    public NavigationButtonType DisabledType = NavigationButtonType.SquareGray;
    public bool CanSelected = false;
    public bool MakePixelPerfect = true;
    [SerializeField]UILabel label;
    UISprite background;

    [NonSerialized]
    public NavigationButtonType CurrentType;

    bool IsSelected = false;
    public Action<GKUINavigationButton> OnSelected;
    public LuaFunction OnClickHandler;

    /// <summary>
    /// Because of ExecuteInEditMode, this also runs in the editor and applies the style there.
    /// </summary>
    void Awake() {
        CurrentType = UnselectedType;
        UpdateView();
    }
    public UILabel Label {
        get {
            return label;
        }
    }

    public bool Selected {
        get {
            return IsSelected;
        }
        set {            
            // The set is ignored when the value is unchanged or CanSelected is false, so this
            // setter never gives a non-selectable button SelectedType.
            if ( IsSelected != value && CanSelected ) {
                IsSelected = value;
                CurrentType = value ? SelectedType : UnselectedType;
                UpdateView();
            }
        }
    }

    Collider mCollider;

    Collider CachedCollider {
        get{
            if(mCollider == null)
            {
                mCollider = GetComponent<Collider>();
            }

            return mCollider;
        }
    }
    public void ChangeButtonType( NavigationButtonType type ) {
        CurrentType = type;
        UpdateView();
    }

    public void ChangeDisabledType( NavigationButtonType type ) {
        DisabledType = type;
        UpdateView();
    }


    public void ChangeText( string text ) {
        GameKit.UIUtil.TrySetText( label, text );
    }

    public void UpdateView() {
        if ( background == null ) {
            background = gameObject.GetComponent<UISprite>();
        }
        // A disabled collider overrides the current type with DisabledType.
        NavigationButtonType tempType = CachedCollider.enabled ?  CurrentType : DisabledType;  
        background.spriteName = GetSpriteName( tempType );

        if ( label != null ) {
            SetLabelStyle( label, tempType );
        }
    }

    /// <summary>
    /// Maps a type to its sprite name; types not listed return an empty string.
    /// </summary>
    public static string GetSpriteName(NavigationButtonType buttonType )
    {
        switch ( buttonType ) {
            case NavigationButtonType.SquareWhite:
                return "9s_btn_square_white";
            case NavigationButtonType.SquareYellow:
                return "9s_btn_square_yellow";
            case NavigationButtonType.SquareRed:
                return "9s_btn_square_red";
            case NavigationButtonType.SquareGray:
                return "9s_btn_square_gray";
            case NavigationButtonType.BasicWhite:
                return "btn_basicwhite";
            case NavigationButtonType.BasicYellow:
                return "btn_basicyellow";
            case NavigationButtonType.BasicRed:
                return "btn_basicred";
            case NavigationButtonType.BasicGray:
                return "btn_basicgray";
            case NavigationButtonType.SmallWhite:
                return "btn_smallwhite";
            case NavigationButtonType.SmallYellow:
                return "btn_smallyellow";
            case NavigationButtonType.SmallRed:
                return "btn_smallred";
            case NavigationButtonType.SmallGray:
                return "btn_smallgray";
            case NavigationButtonType.BasicBlue:
                return "btn_basicblue";
            case NavigationButtonType.SmallBlue:
                return "btn_smallblue";
        }
        return string.Empty;
    }

    /// <summary>
    /// Gradient is always turned off. Color and outline follow the color family, so Square, Basic
    /// and Small variants share one style, and types not listed keep the label's previous color and
    /// effect.
    /// </summary>
    public static void SetLabelStyle( UILabel label, NavigationButtonType buttonType ) {
        label.applyGradient = false;

        switch ( buttonType ) {
            case NavigationButtonType.SquareWhite://白色
            case NavigationButtonType.BasicWhite:
            case NavigationButtonType.SmallWhite:
                label.color = new Color( 20 / 255f, 38 / 255f, 85 / 255f );
                label.effectStyle = UILabel.Effect.None;
                break;
            case NavigationButtonType.SquareYellow://黄色
            case NavigationButtonType.BasicYellow:
            case NavigationButtonType.SmallYellow:
                label.color = Color.white;
                label.effectStyle = UILabel.Effect.Outline8;
                label.effectColor = new Color( 127 / 255f, 93 / 255f, 2 / 255f );
                break;
            case NavigationButtonType.SquareRed://红色
            case NavigationButtonType.BasicRed:
            case NavigationButtonType.SmallRed:
                label.color = Color.white;
                label.effectStyle = UILabel.Effect.Outline8;
                label.effectColor = new Color( 114 / 255f, 38 / 255f, 46 / 255f );
                break;
            case NavigationButtonType.SquareGray://灰色
            case NavigationButtonType.BasicGray:
            case NavigationButtonType.SmallGray:
                label.color = new Color( 204 / 255f, 204 / 255f, 204 / 255f );
                label.effectStyle = UILabel.Effect.None;
                break;
           case NavigationButtonType.BasicBlue://蓝色
           case NavigationButtonType.SmallBlue:
                label.color = new Color( 255 / 255f, 255 / 255f, 255 / 255f );
                label.effectStyle = UILabel.Effect.Outline8;
                label.effectColor = new Color( 32/255f ,55/255f, 113/255f );
                break;
        }
    }

    /// <summary>
    /// Acts only when the enabled state actually changes, then refreshes the look.
    /// </summary>
    public void SetEnabled ( bool value ) {
        if ( CachedCollider.enabled != value ) {
            CachedCollider.enabled = value;
            UpdateView();
        }
    }

    /// <summary>
    /// Handles the NGUI click message; the group callback runs before the Lua handler.
    /// </summary>
    private void OnClick() {
        if ( OnSelected != null ) {
            OnSelected( this );
        }

        if ( OnClickHandler != null ) {
            OnClickHandler.call();
        }
    }

    /// <summary>
    /// Releases the Lua function reference when the button is destroyed.
    /// </summary>
    void OnDestroy()
    {
        if(OnClickHandler != null)
        {
            OnClickHandler.Dispose();
            OnClickHandler = null;
        }
    }

}
