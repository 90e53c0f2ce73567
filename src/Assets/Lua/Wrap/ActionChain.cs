/*
 * Add and Wait append to one shared list; Execute's coroutine waits on each float as seconds,
 * calls anything else as an Action, then destroys the component. The list must not change while it
 * runs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 依次执行动作与等待，挂在控件上，控件销毁则中止
/// </summary>
[CustomLuaClass]
public class ActionChain : MonoBehaviour
{
	List<object> _Steps = new List<object>();

	public static ActionChain Create(GameObject go)
	{
		return go.AddComponent<ActionChain>();
	}

	public void Add(Action action)
	{
		_Steps.Add(action);
	}

	public void Wait(float seconds)
	{
		_Steps.Add(seconds);
	}

	public void Execute()
	{
		StartCoroutine(Run());
	}

	IEnumerator Run()
	{
		foreach (object step in _Steps)
		{
			if (step is float)
			{
				yield return new WaitForSeconds((float)step);
			}
			else
			{
				((Action)step)();
			}
		}
		// Removes only this component; the GameObject stays.
		Destroy(this);
	}
}
