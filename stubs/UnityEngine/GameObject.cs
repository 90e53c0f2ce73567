// UnityEngine stand-in: GameObject, the node of the object tree that holds components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        bool activeSelfValue = true;
        bool isAsset;
        internal bool activeState;
        Transform transformValue;

        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31 and reports an error
        /// otherwise.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted here, while Unity throws when an undefined tag is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            activeState = true;
            transformValue = (Transform)AddComponent(typeof(Transform));
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform
        {
            get { return transformValue; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transformValue.parent;
                return activeSelfValue && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue != value)
            {
                activeSelfValue = value;
                UpdateActiveState();
            }
        }

        // A prefab asset (and what is parented under it) stays out of the scene: found by no search, never awoken.
        internal void MarkAsset()
        {
            isAsset = true;
            activeState = false;
            all.Remove(this);
        }

        // Sends Awake, OnEnable and OnDisable where the hierarchy's activation changed.
        internal void UpdateActiveState()
        {
            bool now = activeInHierarchy && !transformValue.root.gameObject.isAsset;
            if (now != activeState)
            {
                activeState = now;
                foreach (Component c in components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null)
                    {
                        continue;
                    }
                    if (now)
                    {
                        mb.Activate();
                    }
                    else
                    {
                        mb.Deactivate();
                    }
                }
            }
            foreach (Transform child in transformValue.children.ToArray())
            {
                child.gameObject.UpdateActiveState();
            }
        }

        public bool CompareTag(string tag)
        {
            // This is a plain string comparison, so an undefined tag gives false here, where Unity
            // reports an error for it.
            return this.tag == tag;
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in require.types)
                {
                    if (needed != null && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                PlayerLoop.behaviours.Add(mb);
                if (activeState)
                {
                    mb.Activate();
                }
            }
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(string type)
        {
            return components.Find(c => c.GetType().Name == type);
        }

        public Component[] GetComponents(Type type)
        {
            return components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }

        public T[] GetComponents<T>()
        {
            return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component[] found = GetComponentsInChildren(type, includeInactive);
            return found.Length > 0 ? found[0] : null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(GetComponents(type));
            foreach (Transform child in transformValue.children)
            {
                child.gameObject.CollectInChildren(type, includeInactive, found);
            }
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transformValue; t != null; t = t.parent)
            {
                Component c = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent(type) : null;
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = !activeState;
            foreach (Component c in components.ToArray())
            {
                if (activeState && c is MonoBehaviour && ((MonoBehaviour)c).Message(methodName, value))
                {
                    received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            // Each object is messaged with DontRequireReceiver, and options is only passed on to
            // the children, so this stub never logs a missing receiver, while Unity does under
            // RequireReceiver.
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in transformValue.children.ToArray())
            {
                child.gameObject.BroadcastMessage(methodName, value, options);
            }
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in all)
            {
                if (go.name != path[path.Length - 1] || !go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = go.transform;
                int i = path.Length - 1;
                while (i > 0 && t.parent != null && t.parent.name == path[i - 1])
                {
                    t = t.parent;
                    i--;
                }
                if (i == 0 && (!name.StartsWith("/") || t.parent == null))
                {
                    return go;
                }
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            foreach (Transform child in transformValue.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component c in components.ToArray())
            {
                if (c != transformValue)
                {
                    c.DestroyNow();
                }
            }
            transformValue.SetParentNoNotify(null);
            transformValue.destroyed = true;
            all.Remove(this);
            destroyed = true;
        }

        // Instantiate: copies the tree with the serialized fields of its components.
        internal GameObject CloneTree(Transform parent)
        {
            Dictionary<Object, Object> remap = new Dictionary<Object, Object>();
            GameObject copy = CopyObjects(remap);
            copy.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in remap)
            {
                Component source = pair.Key as Component;
                if (source != null && !(source is Transform))
                {
                    foreach (FieldInfo f in SerializedFields(source.GetType(), typeof(Component)))
                    {
                        f.SetValue(pair.Value, CopyValue(f.GetValue(source), remap));
                    }
                    ((Component)pair.Value).OnCloned(source);
                }
            }
            if (parent != null)
            {
                copy.transform.SetParentNoNotify(parent);
            }
            copy.activeState = false;
            copy.UpdateActiveState();
            return copy;
        }

        GameObject CopyObjects(Dictionary<Object, Object> remap)
        {
            GameObject copy = new GameObject(name);
            copy.activeState = false;
            copy.activeSelfValue = activeSelfValue;
            copy.layer = layer;
            copy.tag = tag;
            remap[this] = copy;
            remap[transformValue] = copy.transformValue;
            copy.transformValue.CopyLocal(transformValue);
            foreach (Component c in components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                if (cc is MonoBehaviour)
                {
                    PlayerLoop.behaviours.Add((MonoBehaviour)cc);
                }
                remap[c] = cc;
            }
            foreach (Transform child in transformValue.children)
            {
                child.gameObject.CopyObjects(remap).transformValue.SetParentNoNotify(copy.transformValue);
            }
            return copy;
        }
    }
}
