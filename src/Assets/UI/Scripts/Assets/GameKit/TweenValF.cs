/*
 * Tween that animates valueF on a UIWidgetContainer of the same object, reading 0 and writing
 * nothing if there is none.
 */
using UnityEngine;
using LuaInterface;
using SLua;

namespace GameKit
{
    [CustomLuaClass]
	public class TweenValF : TweenVec1
	{
		UIWidgetContainer widget;

		static public TweenValF Add(GameObject g, float duration, float to)
		{

			return Add<TweenValF>(g, duration, to);
				      
		}

		protected UIWidgetContainer GetWidget()
		{
			// Caches after the first successful lookup; while none exists, each call searches
			// again.
			if (widget == null) widget = GetComponent<UIWidgetContainer>();
			return widget;
		}

		override public float value
		{
			get { var container = GetWidget(); return container == null ? 0 : GetWidget().valueF; }
			set { var container = GetWidget(); if (container != null) container.valueF = value; }
		}
	}
}
