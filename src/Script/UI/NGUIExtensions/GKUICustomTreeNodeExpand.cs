/*
 * Dropdown node that stacks its children directly beneath itself, separated by Tree.Space gaps,
 * and activates them all when expanded.
 */
using UnityEngine;

// 下拉Item
public class GKUICustomTreeNodeExpand : GKUICustomTreeNode {

	void Start () {

	}

	void Update () {
	}

    public override void PreLayout() {
        base.PreLayout();

        // Children are laid out even while collapsed, so RealSize includes them. E.g. self height
        // 40, Space 2, and two children 30 high: child 1 lands at -44, child 2 at -76, and the
        // total height is 108.
        if ( Children != null && Children.Count > 0 ) {
            _RealSize.y += Tree.Space;

            foreach ( var child in Children ) {
                _RealSize.y += Tree.Space;

                child.PosInTree = new Vector2( PosInTree.x, PosInTree.y - _RealSize.y );
                child.PreLayout();

                _RealSize.y += child.RealSize.y;
            }

            _RealSize.y += Tree.Space;
        }
    }

    protected override void DoUnCollapse() {
        if( Children != null ) {
            foreach( GKUICustomTreeNode child in Children ) {
                child.gameObject.SetActive( true );
            }
        }
    }

}
