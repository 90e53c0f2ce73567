/*
 * Tweens only the x part of a UIPanel's clip offset and leaves y as it is.
 */
using UnityEngine;

public class TweenPanelOffsetX : TweenVec1PanelCO {
   
	public TweenPanelOffsetX() {
    }
   
    public static TweenPanelOffsetX Add(GameObject g, float duration, float to)
    {
	return TweenVec1.Add<TweenPanelOffsetX>(g,duration,to);
    }
    public override float value
    {
	get 
	    {
		return vector.x;
	    }
	set 
	    {
		// Vector2 is a struct, so it is copied, x is changed, and the whole vector is written
		// back.
		Vector2 v=vector;
		v.x=value;
		vector=v;
	    }
    }
}
