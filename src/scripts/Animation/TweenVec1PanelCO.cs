/*
 * Ties the abstract vector to the panel's clipOffset, which is read and written through the cached
 * panel.
 */
using UnityEngine;

public abstract class TweenVec1PanelCO : TweenVec1Panel {

    protected TweenVec1PanelCO() {
    }
    public override Vector2 vector
    {
	get
	    {
		return GetPanel().clipOffset;
	    }
	set
	    {
		GetPanel().clipOffset=value;
	    }

    }
}
