/*
 * Base for single-value tweens on a UIPanel's Vector2, where the panel is looked up and then
 * cached once found.
 */
using UnityEngine;

public abstract class TweenVec1Panel :TweenVec1 {
   UIPanel p;
   
	protected TweenVec1Panel() {
    }

   public abstract Vector2 vector
    {
	get;
	set;
    }
    protected UIPanel GetPanel()
    {
	if( p==null)
	    p=gameObject.GetComponent<UIPanel>();
	return p;
    }

}
