/*
 * Interpolates linearly between from and to and passes each value to UpdateCallback instead of
 * setting a component property.
 */
using System;
using UnityEngine;

public class TweenUpdate : Tween {
   public Action<float> UpdateCallback;
   public float from;
   public float to;
	public TweenUpdate() {
    }
    public static TweenUpdate Add(GameObject g, float duration, float to)
    {
	TweenUpdate t=Tween.Get<TweenUpdate>(g,duration);
	t.to=to;
	return t;
    }
    public TweenUpdate From(float v)
    {
	from=v;
	return this;
    }
    protected override void UpdateValue(float f)
    {
	if( UpdateCallback!=null)
	{
	    // With from 0, to 10 and f 0.25, y is 2.5.
	    float y=from+(to-from)*f;
	    UpdateCallback(y);
	}
    }
}
