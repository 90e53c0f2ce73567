/*
 * Maps a key to the control at the same index in values; unknown keys give null.
 */
using UnityEngine;

/// <summary>
/// 预制体的控件表：关键字 → 控件
/// </summary>
public class ControllerTable : MonoBehaviour
{
	public string[] keys;
	public GameObject[] values;

	public GameObject GetValue(string key)
	{
		int index = System.Array.IndexOf(keys, key);
		return index < 0 ? null : values[index];
	}
}
