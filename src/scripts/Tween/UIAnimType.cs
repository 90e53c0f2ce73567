/*
 * Animation types for Lua in two ranges: tweens 100 to 106, skill effects 1 to 5.
 */
using UnityEngine;
using SLua;


	[CustomLuaClass]
	public enum UIAnimType
	{
		// UITween
		UTweenA = 100,
		UTweenC,
		UTweenCA,
		UTweenX,
		UTweenValF,
		UTweenFillAmount,
		UTweenLabelIntValue,
		// Skill
		BlinkLabel = 1 ,
		BlinkSprite,
		ShakeOnce,
		ShakeUpDown,
		CallBackInterval,

	}
