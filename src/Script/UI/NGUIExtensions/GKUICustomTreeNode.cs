/*
 * Base node of the custom tree. It holds the parent and child links, its own size read from its
 * UIRect, and its laid-out size and position in tree coordinates. CollectChildren builds the links
 * from the transform hierarchy, PreLayout computes sizes and child positions from the top down,
 * and SetNodePosition turns tree positions into local positions, either directly or through
 * TweenXYZ. SetCollapsed ties these together on a click: it updates state, relayouts from the
 * root, shows or hides children through the DoCollapse/DoUnCollapse hooks, asks the tree to
 * scroll, then repositions.
 */
using UnityEngine;
using System.Collections.Generic;

public class GKUICustomTreeNode : MonoBehaviour {
    protected float _SelfWidth;
    protected float _SelfHeight;

    /// <summary>
    /// This is the node's top-left in tree space, where y grows more negative further down; the
    /// parent's PreLayout sets it.
    /// </summary>
    private Vector2 _PosInTree = Vector2.zero;
    private Vector2 _NewPosInTree = Vector2.zero;
    public Vector2 PosInTree {
        get { return _PosInTree; }
        set { _PosInTree = value; }
    }
    public bool IsUnCollapsing { get { return _IsUnCollapsing; } set { _IsUnCollapsing = value; } }

    private GKUICustomTree _Tree;
    public GKUICustomTree Tree {
        get { return _Tree; }
        set { _Tree = value; }
    }

    private GKUICustomTreeNode _ParentNode;
    public GKUICustomTreeNode ParentNode {
        get { return _ParentNode; }
        set { _ParentNode = value; }
    }

    private List <GKUICustomTreeNode>_Children;
    public List<GKUICustomTreeNode> Children { get { return _Children; } }

    /// <summary>
    /// The node's size including its laid-out children; subclass PreLayout methods grow y beyond
    /// SelfHeight.
    /// </summary>
    protected Vector2 _RealSize = Vector2.zero;
    public Vector2 RealSize {
        get { return _RealSize; }
    }

    public float SelfWidth {
        get { return _SelfWidth; }
    }

    public float SelfHeight {
        get { return _SelfHeight; }
    }

    /// <summary>
    /// Nodes start collapsed; the root clears this flag in Awake.
    /// </summary>
    protected bool _Collpased = true;
    public bool Collapsed {
        get { return _Collpased; }
    }

    /// <summary>
    /// This is true only inside SetCollapsed while expanding. During that pass, an animated
    /// SetNodePosition stops before recursing into this node's children.
    /// </summary>
    protected bool _IsUnCollapsing = false;

    /// <summary>
    /// Walks the parent links upward. It returns false for the root, or when testNode is not on the
    /// path.
    /// </summary>
    public bool IsMyAncestor( GKUICustomTreeNode testNode ) {
        if ( _ParentNode == null ) {
            return false;
        }
        if ( _ParentNode == testNode ) {
            return true;
        }
        return _ParentNode.IsMyAncestor( testNode );
    }

    /// <summary>
    /// Removes only the first matching entry from Children, then relayouts the whole tree; the
    /// child's GameObject is left in place.
    /// </summary>
    public virtual void RemoveChildNode( GKUICustomTreeNode childNode, bool animate ) {
        int childrenCount = Children.Count;
        for ( int i = 0; i < childrenCount; i++ ) {
            if ( Children[ i ] == childNode ) {
                Children.RemoveAt( i );

                Tree.RepositionWhenNodeRemoved( animate );
                break;
            }
        }
    }

    public virtual void SetCollapsed( bool collapsed, bool animate ) {
        // Does nothing when the state is unchanged. A leaf only records the flag, with no layout
        // or scrolling.
        if ( _Collpased == collapsed ) {
            return;
        }
        if ( Children == null || Children.Count == 0 ) {
            _Collpased = collapsed;
            return;
        }

        // Expanding first expands the whole parent chain without animation, so an expanded node
        // never sits under a collapsed ancestor.
        if( !collapsed ) {
            if ( ParentNode != null ) {
                ParentNode.SetCollapsed( false, false );
            }
        }

        _Collpased = collapsed;
        // PreLayout runs after the flag changes, so sizes reflect the new state. It also runs
        // before the hooks and scroll checks that read RealSize and PosInTree.
        Tree.RootNode.PreLayout();
        if ( _Collpased ) {
            DoCollapse();
            _IsUnCollapsing = false;

            Tree.CheckMoveDownWhenCollapse( this );
        } else {
            _IsUnCollapsing = true;
            DoUnCollapse();

            Tree.CheckMoveUpWhenUnCollapse( this );
        }
        Tree.Reposition( animate );
        _IsUnCollapsing = false;
    }

    protected virtual void DoCollapse() {
        if ( Children != null ) {
            foreach(var child in Children ) {
                child.gameObject.SetActive( false );
            }
        }
    }

    protected virtual void DoUnCollapse() {

    }


	void Start () {

	}

	void Update () {
	}

    /// <summary>
    /// Rebuilds Children from the direct child transforms that carry a GKUICustomTreeNode,
    /// recursing downward and skipping other children. A node with no child transforms gets a null
    /// list, which callers check for. New children are shown or hidden according to this node's
    /// Collapsed state.
    /// </summary>
    public void CollectChildren() {
        int childrenCount = gameObject.transform.childCount;
        if ( childrenCount == 0 ) {
            _Children = null;
            return;
        }

        if ( _Children == null ) {
            _Children = new List < GKUICustomTreeNode >();
        } else {
            _Children.Clear();
        }

        for ( int i = 0; i < childrenCount; ++i ) {
            GKUICustomTreeNode childNode = gameObject.transform.GetChild( i ).GetComponent< GKUICustomTreeNode >();
            if ( childNode != null ) {
                childNode.Tree = Tree;
                childNode.ParentNode = this;
                childNode.gameObject.SetActive( !Collapsed );
                _Children.Add( childNode );
                childNode.CollectChildren();
            }
        }
    }

    /// <summary>
    /// Reads the node's own width and height from its UIRect. Without a UIRect, all sizes keep
    /// their previous values.
    /// </summary>
    public virtual void PreLayout() {
        UIRect uiRect = gameObject.GetComponent<UIRect>();
        if ( uiRect == null ) {
            return;
        }
        _SelfWidth = uiRect.GetWidth();
        _SelfHeight = uiRect.GetHeight();

        _RealSize.x = _SelfWidth;
        _RealSize.y = _SelfHeight;
    }

    /// <summary>
    /// Places this node relative to its parent's tree position, then recurses into the children
    /// unless this node is expanding in an animated pass.
    /// </summary>
    public virtual void SetNodePosition( bool animation ) {
        Vector3 positionInParent = GetPositionInParent();

        if ( animation ) {
            TweenXYZ tween = TweenXYZ.Add( gameObject, Tree.collapseDuration, positionInParent );
            tween.Easing = UTweenEraseHelper.GetErasings( Tree.collapseEaseType );
        } else {
            gameObject.transform.localPosition = positionInParent;
        }

        if( IsUnCollapsing && animation ) {
            return;
        }

        if ( Children != null ) {
            foreach ( GKUICustomTreeNode child in Children ) {
                child.SetNodePosition( animation );
            }
        }
    }

    public virtual void RepositionWhenNodeRemoved( bool animate ) {
        Vector3 positionInParent = GetPositionInParent();
        if ( animate ) {
            TweenXYZ tween = TweenXYZ.Add( gameObject, Tree.collapseDuration, positionInParent );
            tween.Easing = UTweenEraseHelper.GetErasings( Tree.collapseEaseType );
        } else {
            gameObject.transform.localPosition = positionInParent;
        }

        if ( Children != null ) {
            foreach ( GKUICustomTreeNode child in Children ) {
                child.RepositionWhenNodeRemoved( animate );
            }
        }
    }

    public virtual void StopAnimate() {
    }

    /// <summary>
    /// Tree positions are absolute, so the local position is the difference from the parent's; a
    /// node with no parent sits at zero. E.g. parent (0,-20) and node (0,-64) give (0,-44,0).
    /// </summary>
    public Vector3 GetPositionInParent() {
        return ParentNode == null ? Vector3.zero : new Vector3( PosInTree.x - ParentNode.PosInTree.x , PosInTree.y - ParentNode.PosInTree.y, 0 );
    }

    /// <summary>
    /// The NGUI click message toggles the collapse state with animation.
    /// </summary>
    public void OnClick() {
        SetCollapsed( !Collapsed, true );
    }
}
