/*
 * Static helpers exposed to Lua as a custom Lua class. The Lua calls by method name skip a missing
 * method, and the file writes log an exception and return false instead of throwing.
 */
using System;
using System.IO;
using UnityEngine;
using SLua;

[CustomLuaClass]
public static class Util
{
	public static long CurrentUnixTimeMS()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	/// <summary>
	/// Calls the field as a method, passing self first as Lua's colon syntax does; a missing or
	/// non-function field is skipped. LuaMethodCallV1 does the same with one argument after self.
	/// </summary>
	public static void LuaMethodCallV(LuaTable self, string funcName)
	{
		LuaFunction func = self[funcName] as LuaFunction;
		if (func != null)
		{
			func.call(self);
		}
	}

	public static void LuaMethodCallV1<T>(LuaTable self, string funcName, T arg)
	{
		LuaFunction func = self[funcName] as LuaFunction;
		if (func != null)
		{
			func.call(self, arg);
		}
	}

	// runs the chunk and leaves its first result (or nil) on the main Lua stack
	public static void LuaFunctionCallR(byte[] code, string chunkName, string assetPath)
	{
		object ret;
		if (!LuaState.main.doBuffer(code, chunkName, out ret))
		{
			Debug.LogError("lua chunk failed: " + assetPath + "/" + chunkName);
		}
		// An object[] result is cut to its first element; any other value, including null, is
		// pushed as is, so a failed chunk still pushes one value.
		object[] all = ret as object[];
		LuaObject.pushVar(LuaState.main.L, all != null ? all[0] : ret);
	}

	public static void SetSceneLayer(GameObject go, SceneLayerID layer)
	{
		if (go == null)
		{
			return;
		}
		go.layer = (int)layer;
		// Enumerating a Transform yields its direct children, inactive ones included, so the
		// recursion reaches every descendant.
		foreach (Transform child in go.transform)
		{
			SetSceneLayer(child.gameObject, layer);
		}
	}

	// after re-parenting: the widgets and panels under trans find their new parents
	public static void SetUIRectParentHasChanged(Transform trans)
	{
		foreach (UIRect rect in trans.GetComponentsInChildren<UIRect>(true))
		{
			rect.ParentHasChanged();
		}
	}

	public static void DestroyGameObject(GameObject go)
	{
		if (go != null)
		{
			UnityEngine.Object.Destroy(go);
		}
	}

	public static string GetGameObjectNameFromPathName(string pathName)
	{
		// Keeps the text after the last slash, so 'ui/main/Button' gives 'Button'; with no slash,
		// LastIndexOf returns -1 and the whole string is kept.
		return pathName.Substring(pathName.LastIndexOf('/') + 1);
	}

	public static bool CreateDirectory(string path)
	{
		try
		{
			Directory.CreateDirectory(path);
			return true;
		}
		catch (Exception e)
		{
			Debug.LogError(e);
			return false;
		}
	}

	public static bool WriteAllBytesToFile(string path, byte[] bytes)
	{
		try
		{
			File.WriteAllBytes(path, bytes);
			return true;
		}
		catch (Exception e)
		{
			Debug.LogError(e);
			return false;
		}
	}
}
