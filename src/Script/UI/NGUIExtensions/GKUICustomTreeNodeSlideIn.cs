/*
 * Side-sliding node: when expanded, it lists its children below itself and tweens each one in from
 * the right, staggered by 0.05 s. An optional child named Background is stretched over the node
 * and its children while expanded, and reset to the node's own height on collapse.
 */
using UnityEngine;

// 侧滑Item
public class GKUICustomTreeNodeSlideIn : GKUICustomTreeNode {
    private UIWidget _BgWidget;

	void Start () {

	}

	void Update () {
	}

    public override void PreLayout() {
        base.PreLayout();

        // Unlike the dropdown node, children count toward RealSize only while expanded, followed
        // by the inner margin and one Space.
        if ( !Collapsed && Children != null && Children.Count > 0 ) {
            foreach ( var child in Children ) {
                _RealSize.y += Tree.Space;

                child.PosInTree = new Vector2( PosInTree.x, PosInTree.y - _RealSize.y );
                child.PreLayout();

                _RealSize.y += child.RealSize.y;
            }

            _RealSize.y += Tree.slideInInnerMargin + Tree.Space;
        }
    }

    /// <summary>
    /// Disables the children's TweenXYZ components before a non-animated reposition writes their
    /// positions.
    /// </summary>
    public override void StopAnimate() {
        if ( Children != null ) {
            foreach ( GKUICustomTreeNode child in Children ) {
                var tween = child.GetComponent< TweenXYZ >();
                if( tween != null ) {
                    tween.enabled = false;
                }
            }
        }
    }

    protected override void DoCollapse() {
        base.DoCollapse();

        // Case #2812
        if( _BgWidget != null ) {
            _BgWidget.height = (int)SelfHeight;
        }
    }

    protected override void DoUnCollapse() {
        if( _BgWidget == null ) {
            // The Background child is looked up on the first expand, then cached.
            var child = transform.FindChild( "Background" );
            if( child != null ) {
                _BgWidget = child.GetComponent< UIWidget >();
            }
        }

        // Case #2812
        if( _BgWidget != null ) {
            // The background height is RealSize minus one trailing Space.
            _BgWidget.height = (int)RealSize.y - (int)Tree.Space;
        }

        if( Children != null ) {
            float delay = 0;
            foreach( GKUICustomTreeNode child in Children ) {
                child.gameObject.SetActive( true );

                var positionInParent = child.GetPositionInParent();
                // Each child starts 20 units beyond the parent node's width, at its target y, then
                // tweens to its final local position.
                child.gameObject.transform.localPosition = new Vector3( ParentNode.SelfWidth + 20, positionInParent.y, positionInParent.z );

                var tween = TweenXYZ.Add( child.gameObject, Tree.slideInDuration, positionInParent );
                tween.DelayTime = delay;
                tween.Easing = UTweenEraseHelper.GetErasings( Tree.slideInEaseType );

                // Each child starts 0.05 s after the previous one.
                delay += 0.05f;
            }
        }
    }
}
