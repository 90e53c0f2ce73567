using System.Collections.Generic;
using UnityEngine;

// A window control holding Live2D avatars: each sits under it, on its layer, until it is removed or the control is cleared.
public class Live2DUIWidget : UIWidget
{
	private List<Live2DAvatar> _Avatars = new List<Live2DAvatar>();

	//--------------------------------------------------------------------------------
	public void AddLive2DAvatar(Live2DAvatar avatar)
	{
		if (_Avatars.Contains(avatar)) {
			return;
		}
		_Avatars.Add(avatar);
		GameObject go = avatar.AvatarGameObject;
		go.transform.parent = transform;
		go.layer = gameObject.layer;
	}

	//--------------------------------------------------------------------------------
	public void RemoveLive2DAvatar(Live2DAvatar avatar)
	{
		if (_Avatars.Remove(avatar)) {
			Detach(avatar);
		}
	}

	//--------------------------------------------------------------------------------
	public void Clear()
	{
		foreach (Live2DAvatar avatar in _Avatars) {
			Detach(avatar);
		}
		_Avatars.Clear();
	}

	//--------------------------------------------------------------------------------
	// An avatar cleared meanwhile has no object left; one moved elsewhere stays there.
	private void Detach(Live2DAvatar avatar)
	{
		GameObject go = avatar.AvatarGameObject;
		if (go != null && go.transform.parent == transform) {
			go.transform.parent = null;
		}
	}
}
