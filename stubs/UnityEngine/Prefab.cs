// UnityEngine stand-in: the prefab reader; a prefab is a JSON file of objects, components and their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal sealed class Prefab
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        readonly Func<string, Type, Object> loadAsset;
        readonly List<KeyValuePair<Component, JsonElement>> values = new List<KeyValuePair<Component, JsonElement>>();
        GameObject root;

        Prefab(Func<string, Type, Object> loadAsset)
        {
            this.loadAsset = loadAsset;
        }

        // Builds the prefab asset named name; {"asset": path} values are loaded through loadAsset.
        internal static GameObject Read(string json, string name, Func<string, Type, Object> loadAsset)
        {
            Prefab prefab = new Prefab(loadAsset);
            // Unity stores prefabs as YAML. This stub reads JSON instead, and it allows comments
            // and trailing commas.
            JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (JsonDocument doc = JsonDocument.Parse(json, options))
            {
                prefab.root = prefab.Build(doc.RootElement, null);
                foreach (KeyValuePair<Component, JsonElement> pair in prefab.values)
                {
                    prefab.Fill(pair.Key, pair.Value);
                }
            }
            prefab.root.name = name;
            return prefab.root;
        }

        GameObject Build(JsonElement e, Transform parent)
        {
            JsonElement v;
            GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : "GameObject");
            go.MarkAsset();
            if (parent != null)
            {
                go.transform.SetParentNoNotify(parent);
            }
            if (e.TryGetProperty("layer", out v))
            {
                go.layer = v.GetInt32();
            }
            List<Component> listed = new List<Component>();
            if (e.TryGetProperty("components", out v))
            {
                foreach (JsonElement entry in v.EnumerateArray())
                {
                    Type type = FindType(entry.GetProperty("type").GetString());
                    if (type == null)
                    {
                        Debug.LogWarning("Prefab " + go.name + ": no component type " + entry.GetProperty("type").GetString());
                        continue;
                    }
                    Component c = go.components.Find(x => x.GetType() == type && !listed.Contains(x)) ?? go.AddComponent(type);
                    listed.Add(c);
                    values.Add(new KeyValuePair<Component, JsonElement>(c, entry));
                }
            }
            if (e.TryGetProperty("children", out v))
            {
                foreach (JsonElement child in v.EnumerateArray())
                {
                    Build(child, go.transform);
                }
            }
            if (e.TryGetProperty("active", out v) && !v.GetBoolean())
            {
                go.SetActive(false);
            }
            return go;
        }

        void Fill(object target, JsonElement e)
        {
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (p.Name != "type" || !(target is Component))
                {
                    Set(target, p.Name, p.Value);
                }
            }
        }

        /// <summary>
        /// This writes any instance field, private or public, or any writable property. Unity's
        /// serializer restores only public or [SerializeField] fields and never calls property
        /// setters.
        /// </summary>
        void Set(object target, string name, JsonElement v)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members);
                if (f != null)
                {
                    f.SetValue(target, Value(v, f.FieldType));
                    return;
                }
                PropertyInfo p = t.GetProperty(name, Members);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Value(v, p.PropertyType));
                    return;
                }
            }
            Debug.LogWarning("Prefab " + root.name + ": " + target.GetType().Name + " has no member " + name);
        }

        object Value(JsonElement v, Type t)
        {
            JsonElement path;
            JsonElement typeName;
            switch (v.ValueKind)
            {
                case JsonValueKind.Null:
                    return null;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return v.GetBoolean();
                case JsonValueKind.String:
                    return t.IsEnum ? Enum.Parse(t, v.GetString(), true) : v.GetString();
                case JsonValueKind.Number:
                    return t.IsEnum ? Enum.ToObject(t, v.GetInt64()) : Convert.ChangeType(v.GetDouble(), t);
                case JsonValueKind.Array:
                    return FromArray(v.EnumerateArray().ToArray(), t);
            }
            bool isRef = v.TryGetProperty("ref", out path);
            if (!isRef && !v.TryGetProperty("asset", out path))
            {
                object o = Activator.CreateInstance(t, true);
                Fill(o, v);
                return o;
            }
            Type type = v.TryGetProperty("type", out typeName) ? FindType(typeName.GetString()) : t;
            bool component = typeof(Component).IsAssignableFrom(type);
            Object found = isRef ? Find(path.GetString()) : loadAsset(path.GetString(), component ? typeof(GameObject) : type);
            GameObject go = found as GameObject;
            return go != null && component ? go.GetComponent(type) : found;
        }

        object FromArray(JsonElement[] items, Type t)
        {
            if (t.IsArray)
            {
                Array a = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    a.SetValue(Value(items[i], t.GetElementType()), i);
                }
                return a;
            }
            if (typeof(IList).IsAssignableFrom(t))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement item in items)
                {
                    list.Add(Value(item, t.GetGenericArguments()[0]));
                }
                return list;
            }
            ConstructorInfo ctor = Array.Find(t.GetConstructors(), c => c.GetParameters().Length == items.Length);
            ParameterInfo[] ps = ctor.GetParameters();
            object[] args = new object[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                args[i] = Value(items[i], ps[i].ParameterType);
            }
            return ctor.Invoke(args);
        }

        GameObject Find(string path)
        {
            Transform t = path == "" ? root.transform : root.transform.Find(path);
            return t == null ? null : t.gameObject;
        }

        // A component type by its name or full name, from the engine or any assembly built on it.
        static Type FindType(string name)
        {
            Type type;
            if (types.TryGetValue(name, out type))
            {
                return type;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a != typeof(Component).Assembly && !a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
                {
                    continue;
                }
                foreach (Type t in a.GetTypes())
                {
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
                    {
                        types[name] = t;
                        return t;
                    }
                }
            }
            return null;
        }
    }
}
