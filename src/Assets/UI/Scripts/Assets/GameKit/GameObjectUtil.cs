/*
 * Instantiates prefabs, builds empty objects with a component, attaches objects to parents and
 * searches hierarchies by name. The prefab overloads feed the three-argument CreateGameObject,
 * which copies the prefab's local position, scale and rotation onto the clone. The component
 * overloads feed CreateGameObject<T>(parent, name), which reparents through
 * BelongToParentGameObject while keeping the object's local values.
 */
using UnityEngine;


namespace GameKit
{
	/// <summary>
	/// GameObject生成用
	/// </summary>
	public class GameObjectUtil 
	{
		/// <summary>
		/// Instantiate Prefab
		/// parentがnullじゃない場合はNGUITools.AddChildでparentの子として生成する
		/// </summary>
		/// <returns>GameObject</returns>
		/// <param name="prefab">Prefab</param>
		/// <param name="parent">Parent</param>
		public static GameObject CreateGameObject(GameObject prefab, GameObject parent, bool isActive)
		{
			GameObject go = null;
			
			// A null parent makes the clone a root object; the prefab itself must not be null,
			// since its transform is read below.
			if(parent!=null)
			{
				go = NGUITools.AddChild(parent, prefab);
			}
			else
			{
				go = Object.Instantiate(prefab);
			}
			// Local values are copied from the prefab after placement, so the clone keeps the
			// prefab's own local offsets relative to whatever parent it received.
			go.transform.localPosition = prefab.transform.localPosition;
			go.transform.localScale = prefab.transform.localScale;
			go.transform.localRotation = prefab.transform.localRotation;
			go.SetActive(isActive);
			// Only the root object's layer changes; its children keep the layers they had in the
			// prefab.
			go.layer = (int)SceneLayerID.UI;
			return go;
		}
		
		/// <summary>
		/// Instantiate Prefab as an active object.
		/// </summary>
		/// <returns>Instantiated GameObject</returns>
		/// <param name="prefab">プレハブオブジェクト</param>
		/// <param name="parent">Parent</param>
		public static GameObject CreateGameObject(GameObject prefab, GameObject parent)
		{
			return CreateGameObject(prefab, parent, true);
		}



		/// <summary>
		/// Instantiate Prefab as an active object without parent.
		/// </summary>
		/// <returns>Instantiated GameObject</returns>
		/// <param name="prefab">プレハブオブジェクト</param>
		public static GameObject CreateGameObject(GameObject prefab)
		{
			return CreateGameObject(prefab, null, true);
		}

		
		/// <summary>
		/// This overload never parents, never sets the layer and keeps the prefab's active state,
		/// using the given local position instead of the prefab's.
		/// </summary>
		public static GameObject CreateGameObject(GameObject prefab, Vector3 localPosition)
		{
			GameObject go = Object.Instantiate(prefab);
			go.transform.localPosition = localPosition;
			go.transform.localScale = prefab.transform.localScale;
			go.transform.localRotation = prefab.transform.localRotation;
			return go;
		}
		
		public static GameObject CreateGameObject(string prefabPath)
		{
			GameObject prefab = Resources.Load<GameObject>(prefabPath);
			return CreateGameObject(prefab);
		}

		public static T CreateGameObject<T>() where T :Component
		{
			return CreateGameObject<T>(null, null);
		}
		
		public static T CreateGameObject<T>(GameObject parent) where T : Component
		{
			return CreateGameObject<T>(parent, null);
		}
		
		/// <summary>
		/// The object gets a zero local position and unit scale, and its name is T's type name when
		/// name is null; the added component is returned rather than the object.
		/// </summary>
		public static T CreateGameObject<T>(GameObject parent, string name) where T : Component
		{
			GameObject go = new GameObject();
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			T c = go.AddComponent(typeof(T)) as T;
			
			if(name==null){
				go.name = typeof(T).Name;
			}else{
				go.name = name;
			}
			
			if (parent != null)
			{
				BelongToParentGameObject(go, parent);
			}
			return c;
		}
		
		public static void BelongToParentGameObject(GameObject clone, GameObject prefab, GameObject parent)
		{
			clone.transform.parent = parent.transform;
			clone.transform.localPosition = prefab.transform.localPosition;
			clone.transform.localScale = prefab.transform.localScale;
			clone.transform.localRotation = prefab.transform.localRotation;
			UIRect rect = clone.GetComponent<UIRect>();
			if(rect!=null)
			{
				rect.ParentHasChanged();
			}
		}
		
		/// <summary>
		/// Assigning transform.parent keeps the world pose and rewrites the local values, so they
		/// are saved first and restored afterwards, leaving the same local offsets under the new
		/// parent.
		/// </summary>
		public static void BelongToParentGameObject(GameObject clone, GameObject parent)
		{
			Vector3 localPosition = clone.transform.localPosition;
			Vector3 localScale = clone.transform.localScale;
			Quaternion localRotation = clone.transform.localRotation;
			
			clone.transform.parent = parent.transform;
			clone.transform.localPosition = localPosition;
			clone.transform.localScale = localScale;
			clone.transform.localRotation = localRotation;
			UIRect rect = clone.GetComponent<UIRect>();
			if(rect!=null)
			{
				rect.ParentHasChanged();
			}
		}
		
		/// <summary>
		/// Only the object and its direct children are set; grandchildren keep their own flags.
		/// </summary>
		public static void SetActiveWithAllChild(GameObject parent, bool value)
		{
			parent.SetActive(value);
			foreach(Transform t in parent.transform)
			{
				t.gameObject.SetActive(value);
			}
		}
		
		/// <summary>
		/// Every direct child without a T component is destroyed and children carrying T are kept;
		/// Destroy is deferred to the end of the frame.
		/// </summary>
		public static void RemoveAllChildWithout<T>(GameObject parent)where T : Component
		{
			foreach(Transform t in parent.transform)
			{
				if(!t.gameObject.GetComponent<T>())
				{
					GameObject.Destroy(t.gameObject);
				}
			}
		}

		/// <summary>
		/// parentの子供から探していく
		/// </summary>
		/// <returns>The child.</returns>
		/// <param name="parent">Parent.</param>
		/// <param name="name">Name.</param>
		public static Transform FindChild(Transform parent, string name)
		{
			// The search is depth first: Transform.Find checks the direct children, then each
			// child's subtree is searched in index order and the first match is returned.
			if(parent==null || parent.childCount==0)
			{
				return null;
			}

			Transform child = parent.Find(name);
			if(child != null)
			{
				return child;
			}
			else
			{
				int cnt = parent.childCount;
				for (int i = 0; i < cnt ; ++i)
				{
					child = parent.GetChild(i);
					Transform go = FindChild(child, name);
					if(go != null)
						return go;
				}
			}

			return null;
		}


		/// <summary>
		/// childの親から探していく
		/// </summary>
		/// <returns>The parent.</returns>
		/// <param name="child">Child.</param>
		/// <param name="name">Name.</param>
		public static Transform FindParent(Transform child, string name)
		{
			if(child==null)
			{
				return null;
			}
			
			// The search starts at the parent, so child itself is never matched; the nearest
			// ancestor with that name is returned, or null once the root is passed.
			Transform parent = child.parent;
			while(parent!=null)
			{
				if(parent.name == name)
				{
					return parent;
				}
				else
				{
					parent = parent.parent;
				}
			}
			
			return null;
		}
	}
}
