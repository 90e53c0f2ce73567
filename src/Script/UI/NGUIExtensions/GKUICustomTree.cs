/*
 * Hosts a collapsible tree of GKUICustomTreeNode objects inside an NGUI scroll view. CheckRootNode
 * lazily finds or creates a layout widget, a scroll panel child and a root node child, then links
 * the root back to this tree; the public entry points call it first. Nodes call back into the tree
 * to relayout, with PreLayout computing sizes and positions and Reposition applying them, and to
 * scroll so that an expanded or collapsed node stays in view.
 */
using UnityEngine;

public class GKUICustomTree : MonoBehaviour {
    public float Space = 2f;

    private GKUICustomTreeNodeRoot _RootNode;
    public GKUICustomTreeNodeRoot RootNode {
        get {
            CheckRootNode();
            return _RootNode;
        }
    }
    public float collapseDuration = 0.2f;
    public UTweenEaseType collapseEaseType = UTweenEaseType.BackOut;

    public float slideInDuration = 0.2f;
    public float slideInInnerMargin = 4f;
    public UTweenEaseType slideInEaseType = UTweenEaseType.BackOut;

    public float expandDuration = 0.2f;
    public UTweenEaseType expandEaseType = UTweenEaseType.BackOut;

    private UIWidget _UIWidget;
    private UIScrollView _ScrollView;
    private UIPanel _ScrollViewPanel;
    /// <summary>
    /// These are the top and bottom of the visible area in tree coordinates, where y decreases
    /// downward. Update refreshes them every frame from the panel offset and the widget height.
    /// </summary>
    private float _ViewPortStartPosInTreeY;
    private float _ViewPortEndPosInTreeY = 100;

    /// <summary>
    /// Estimates where the expanded content ends: the node's top, minus its own height, minus 80%
    /// of its expanded height. If that falls below the viewport bottom, it scrolls by the overshoot
    /// as a fraction of the root's height. E.g. node y -300, self height 40, real height 200 gives
    /// an end of -500; with a viewport end of -400 the call is Scroll(-100 / root height).
    /// </summary>
    public void CheckMoveUpWhenUnCollapse( GKUICustomTreeNode node ) {
        float expandContentEndPosInTreeY = node.PosInTree.y - node.SelfHeight - node.RealSize.y*0.8f;
        if( expandContentEndPosInTreeY < _ViewPortEndPosInTreeY ) {
            _ScrollView.Scroll( ( expandContentEndPosInTreeY - _ViewPortEndPosInTreeY ) / RootNode.RealSize.y );
        }
    }

    /// <summary>
    /// When the node's top lies above the viewport top, the content moves by the difference so the
    /// node lines up with the top edge.
    /// </summary>
    public void CheckMoveDownWhenCollapse( GKUICustomTreeNode node ) {
        if( node.PosInTree.y > _ViewPortStartPosInTreeY ) {
            _ScrollView.MoveRelative( new Vector3( 0, _ViewPortStartPosInTreeY - node.PosInTree.y, 0 ) );
        }
    }

    void Start () {
        CheckRootNode();
    }

    void Update () {
        // Scrolling moves the panel, so its negated local y is the tree y at the viewport top, and
        // the bottom is one widget height lower.
        _ViewPortStartPosInTreeY = - _ScrollView.transform.localPosition.y;
        _ViewPortEndPosInTreeY = _ViewPortStartPosInTreeY - _UIWidget.height;
    }

    public void Reposition( bool animation ) {
        CheckRootNode();

        // Without animation, StopAnimate runs on the nodes before their positions are written
        // directly.
        if( !animation ) {
            _RootNode.StopAnimate();
        }
        _RootNode.SetNodePosition( animation );
    }

    public void RepositionWhenNodeRemoved( bool animate ) {
        CheckRootNode();
        RootNode.PreLayout();
        _RootNode.RepositionWhenNodeRemoved( animate );
    }

    /// <summary>
    /// Runs a full rebuild in order: reset the scroll, rediscover child nodes from the hierarchy,
    /// compute sizes and positions, then place the nodes without tweens.
    /// </summary>
    public void RebuildTree() {
        CheckRootNode();

        _ScrollView.ResetPosition();
        _RootNode.CollectChildren();
        RootNode.PreLayout();
        Reposition( false );
    }

    public void CheckRootNode() {
        if( _RootNode == null ) {
            // When there is no UIWidget, a UISprite is added, because Update reads the widget
            // height.
            _UIWidget = gameObject.GetComponent<UIWidget>();
            if( _UIWidget == null ) {
                _UIWidget = gameObject.AddComponent<UISprite>();
            }

            // Children are looked up by fixed names, so objects already in the scene are reused
            // instead of being created again.
            Transform scrollViewPanel = gameObject.transform.FindChild( "GKUICustomTreeScrollPanel" );
            if( scrollViewPanel == null ) {
                scrollViewPanel = new GameObject( "GKUICustomTreeScrollPanel" ).transform;
                scrollViewPanel.parent = gameObject.transform;
            }
            _ScrollViewPanel = ComponentUtil.GetComponent<UIPanel>( scrollViewPanel.gameObject );
            _ScrollView = ComponentUtil.GetComponent<UIScrollView>( scrollViewPanel.gameObject );

            Transform rootNode = scrollViewPanel.FindChild( "GKUICustomTreeNodeRoot" );
            if( rootNode == null ) {
                rootNode = new GameObject( "GKUICustomTreeNodeRoot" ).transform;
                rootNode.parent = scrollViewPanel;
            }
            _RootNode = ComponentUtil.GetComponent<GKUICustomTreeNodeRoot>( rootNode.gameObject );
            _RootNode.Tree = this;
        }
    }

    /// <summary>
    /// Returns the width and height of the scroll panel's clip region (z and w of baseClipRegion),
    /// which the root uses as its minimum size.
    /// </summary>
    public Vector2 GetClipPlanSize() {
        CheckRootNode();
        return new Vector2( _ScrollViewPanel.baseClipRegion.z, _ScrollViewPanel.baseClipRegion.w );
    }
}
