/*
 * The first call creates one runner object, kept across scene loads, which later calls reuse. The
 * routine runs through Thread Ninja's StartCoroutineAsync, and onDone follows when it ends.
 */
using System;
using System.Collections;
using CielaSpike;
using UnityEngine;

namespace GameKit
{
	/// <summary>
	/// 在后台线程运行协程（Thread Ninja），结束后在主线程回调
	/// </summary>
	public class AsyncTaskRunner : MonoBehaviour
	{
		static AsyncTaskRunner instance;

		public static void RunCoroutine(IEnumerator routine, Action onDone)
		{
			if (instance == null)
			{
				instance = new GameObject("AsyncTaskRunner").AddComponent<AsyncTaskRunner>();
				DontDestroyOnLoad(instance.gameObject);
			}
			instance.StartCoroutine(instance.Run(routine, onDone));
		}

		IEnumerator Run(IEnumerator routine, Action onDone)
		{
			Task task;
			yield return this.StartCoroutineAsync(routine, out task);
			if (onDone != null)
			{
				onDone();
			}
		}
	}
}
