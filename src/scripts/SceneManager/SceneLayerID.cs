/*
 * Scene layer identifiers, each given an explicit integer value.
 */
using SLua;
using UnityEngine;

public enum SceneLayerID
{
	BattleUnit			    = 11,
	BattleSfx			    = 12,	
	Scene				    = 13,
	Main				    = 0xFFFFF,
	UI					    = 26,
	RenderTextureProcessor1 = 27,
	FuryGray				= 28,
	Preview				    = 29,
	Invisible				= 30,
}
