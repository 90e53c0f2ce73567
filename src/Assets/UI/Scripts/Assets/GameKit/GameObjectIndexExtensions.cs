using System.Runtime.CompilerServices;
using UnityEngine;

namespace GameKit
{
	// A string index kept per GameObject (AudioManager marks each AudioSource with the key it plays for).
	public static class GameObjectIndexExtensions
	{
		private static ConditionalWeakTable<GameObject, string> _Indexes = new ConditionalWeakTable<GameObject, string>();

		public static void SetIndex(this GameObject go, string index)
		{
			_Indexes.AddOrUpdate(go, index ?? string.Empty);
		}

		public static string GetIndex(this GameObject go)
		{
			string index;
			return _Indexes.TryGetValue(go, out index) ? index : string.Empty;
		}
	}
}
