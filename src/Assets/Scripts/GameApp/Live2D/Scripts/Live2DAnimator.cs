using System.Collections.Generic;
using UnityEngine;

// The motions of a Live2D model, by name: every text asset of an animator bundle is one motion.
[CustomLuaClass]
public class Live2DAnimator
{
	public Dictionary<string, TextAsset> Motions = new Dictionary<string, TextAsset>();

	public Live2DAnimator(AssetReference motionRes)
	{
		string[] names = motionRes.GetAllName();
		if (names == null) {
			return;
		}
		foreach (string name in names) {
			TextAsset motion = motionRes.LoadFromAssetBundle(name, AssetResourceType.TextAsset) as TextAsset;
			if (motion != null) {
				Motions[name] = motion;
			}
		}
	}
}
