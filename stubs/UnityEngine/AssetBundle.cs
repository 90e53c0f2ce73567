// UnityEngine stand-in: AssetBundle; a bundle is a zip file whose entries are asset paths, the first one the main asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly List<KeyValuePair<string, byte[]>> entries = new List<KeyValuePair<string, byte[]>>();
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Loading the same data twice gives a second bundle in this stub, unlike Unity, which logs
        /// an error and gives null while a bundle with the same assets is still loaded.
        /// </summary>
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
        {
            AssetBundle bundle = new AssetBundle();
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(binary)))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.Name == "")
                        {
                            continue;
                        }
                        MemoryStream data = new MemoryStream();
                        using (Stream s = entry.Open())
                        {
                            s.CopyTo(data);
                        }
                        bundle.entries.Add(new KeyValuePair<string, byte[]>(entry.FullName, data.ToArray()));
                    }
                }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("The AssetBundle can't be loaded: the data is not a bundle.");
                return null;
            }
            return bundle;
        }

        public Object mainAsset
        {
            get { return entries.Count > 0 ? Load(entries[0]) : null; }
        }

        // An asset by its path in the bundle or its file name without extension, in any case.
        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        /// <summary>
        /// A null name gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public Object LoadAsset(string name, Type type)
        {
            foreach (KeyValuePair<string, byte[]> entry in entries)
            {
                bool match = string.Equals(entry.Key, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileNameWithoutExtension(entry.Key), name, StringComparison.OrdinalIgnoreCase);
                if (match && type.IsAssignableFrom(Resources.AssetType(entry.Key)))
                {
                    return Load(entry);
                }
            }
            return null;
        }

        public Object[] LoadAllAssets()
        {
            return entries.ConvertAll(Load).ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in loaded.Values)
                {
                    DestroyImmediate(asset);
                }
            }
            entries.Clear();
            loaded.Clear();
            DestroyNow();
        }

        Object Load(KeyValuePair<string, byte[]> entry)
        {
            Object asset;
            if (!loaded.TryGetValue(entry.Key, out asset))
            {
                asset = Resources.CreateAsset(entry.Key, entry.Value, LoadAsset);
                loaded[entry.Key] = asset;
            }
            return asset;
        }
    }
}
