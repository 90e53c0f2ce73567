/*
 * Tweens only the y part of a UIPanel's clip offset and leaves x as it is.
 */
using UnityEngine;

public class TweenPanelOffsetY : TweenVec1PanelCO {
   
	public TweenPanelOffsetY() {
    }
    public static TweenPanelOffsetY Add(GameObject g, float duration, float to)
    {
	return TweenVec1.Add<TweenPanelOffsetY>(g,duration,to);
    }
    public override float value
    {
	get 
	    {
		return vector.y;
	    }
	set 
	    {
		// Vector2 is a struct, so it is copied, y is changed, and the whole vector is written
		// back.
		Vector2 v=vector;
		v.y=value;
		vector=v;
	    }
    }
}
