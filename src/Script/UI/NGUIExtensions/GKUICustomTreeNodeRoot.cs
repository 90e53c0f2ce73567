/*
 * Top of the custom tree. It is always expanded, ignores SetCollapsed, and stacks its children
 * downward from its own position. PreLayout writes the content size to its UIWidget, but never
 * less than the scroll panel's clip region.
 */
using UnityEngine;

public class GKUICustomTreeNodeRoot : GKUICustomTreeNode {
    private UIWidget _UIWidget;

    void Awake() {
        // Marks the root as expanded, so CollectChildren activates its direct children.
        _Collpased = false;
    }

	void Start () {
	}

	void Update () {
	}

    public override void SetCollapsed( bool collapsed, bool animate ) {

    }

    public void CheckWidget() {
        if( _UIWidget == null ) {
            _UIWidget = ComponentUtil.GetComponent<UIWidget>( gameObject );
        }
    }

    public override void PreLayout() {
        CheckWidget();
        base.PreLayout();

        // Height restarts at zero so only spacing and children count toward it; width keeps the
        // widget width read by base.PreLayout.
        _RealSize.y = 0;

        if ( Children != null ) {
            _RealSize.y += Tree.Space;
            foreach( GKUICustomTreeNode child in Children ) {
                _RealSize.y += Tree.Space;

                child.PosInTree = new Vector2( PosInTree.x, PosInTree.y - _RealSize.y );
                child.PreLayout();

                _RealSize.y += child.RealSize.y;
            }

            _RealSize.y += Tree.Space;
        }

        // E.g. content 150 high in a clip region 400 high makes the widget 400 high.
        Vector2 scrollViewPanelSize = Tree.GetClipPlanSize();
        if( _RealSize.x < scrollViewPanelSize.x ) {
            _RealSize.x = scrollViewPanelSize.x;
        }
        if( _RealSize.y < scrollViewPanelSize.y ) {
            _RealSize.y = scrollViewPanelSize.y;
        }

        _UIWidget.width = (int)(_RealSize.x);
        _UIWidget.height = (int)(_RealSize.y);
    }

    /// <summary>
    /// The root itself stays where it is; only its children are positioned.
    /// </summary>
    public override void SetNodePosition( bool animation ) {
        if ( Children != null ) {
            foreach ( GKUICustomTreeNode child in Children ) {
                child.SetNodePosition( animation );
            }
        }
    }

    public override void StopAnimate() {
        if ( Children != null ) {
            foreach ( GKUICustomTreeNode child in Children ) {
                child.StopAnimate();
            }
        }
    }

    protected virtual void DoCollapse() {
        if ( Children != null ) {
            foreach(var child in Children ) {
                child.SetNodePosition( GetComponent< Animation >() );
            }
        }
    }

    /// <summary>
    /// This is declared virtual, not override, so it hides the base method. The tree calls it
    /// through a GKUICustomTreeNodeRoot reference, which reaches this version.
    /// </summary>
    public virtual void RepositionWhenNodeRemoved( bool animate ) {
        if ( Children != null ) {
            foreach ( GKUICustomTreeNode child in Children ) {
                child.RepositionWhenNodeRemoved( animate );
            }
        }
    }
}
