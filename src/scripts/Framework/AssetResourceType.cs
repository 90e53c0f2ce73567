/*
 * Defines the asset kinds that Lua can name, the callback that gets the AssetReference of a loaded
 * asset, and a contract for coroutine loaders. Such a loader hands out WWW requests and gets each
 * one back through a shared context stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SLua;

/// <summary>
/// Asset resource type.
/// </summary>
[CustomLuaClass]
public enum AssetResourceType
{
	Unknown = 0,
	Texture,
	UIGameObject,
	GameObject,
    Live2D,
    TextAsset,
    Audio,
    FontTTF,
    AudioOggArchive,
}

// Asset loaded callback delegate.
public delegate void AssetLoadCallback (AssetReference resReferencer);

public interface WWWCoroutines
{
	WWW NextWWWCoroutine(ref Stack<WWWCoroutines> ctxStack);

	void UpdateWWWCoroutine(ref Stack<WWWCoroutines> ctxStack,WWW resReq);
}
