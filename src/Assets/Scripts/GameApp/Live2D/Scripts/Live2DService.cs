using System.Collections.Generic;

// The Live2D subsystem: started once by AppMain, it builds the motion set (Live2DAnimator) of an animator bundle once and shares it between avatars.
[CustomLuaClass]
public class Live2DService
{
	private static Live2DService _Instance;
	private Dictionary<string, Live2DAnimator> _Animators = new Dictionary<string, Live2DAnimator>();

	private Live2DService()
	{
	}

	[DoNotToLua]
	public static void Init()
	{
		if (_Instance == null) {
			_Instance = new Live2DService();
		}
	}

	public static Live2DAnimator LoadAnimator(AssetReference animatorRes)
	{
		return _Instance.AddAnimator(animatorRes);
	}

	public Live2DAnimator AddAnimator(AssetReference animatorRes)
	{
		Live2DAnimator animator;
		if (!_Animators.TryGetValue(animatorRes.assetPath, out animator)) {
			animatorRes.ManualGrab();
			animator = new Live2DAnimator(animatorRes);
			_Animators.Add(animatorRes.assetPath, animator);
		}
		return animator;
	}
}
