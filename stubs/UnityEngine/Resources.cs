// UnityEngine stand-in: Resources, the assets shipped under the program's Resources folder; the extension gives the type.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            foreach (string candidate in Directory.GetFiles(dir, Path.GetFileName(file) + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(candidate) != Path.GetFileName(file) || !type.IsAssignableFrom(AssetType(candidate)))
                {
                    continue;
                }
                Object asset;
                if (!cache.TryGetValue(candidate, out asset) || asset == null)
                {
                    asset = CreateAsset(candidate, File.ReadAllBytes(candidate), Load);
                    cache[candidate] = asset;
                }
                return asset;
            }
            return null;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(cache))
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                {
                    cache.Remove(pair.Key);
                }
            }
        }

        // Loaded assets stay cached while the game may hold them; there is nothing else to free.
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }

        internal static Type AssetType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".prefab":
                    return typeof(GameObject);
                case ".png":
                    return typeof(Texture2D);
                case ".wav":
                case ".mp3":
                case ".ogg":
                    return typeof(AudioClip);
                case ".ttf":
                    return typeof(Font);
                default:
                    return typeof(TextAsset);
            }
        }

        // The length of WAV data (whatever the file's extension): its data chunk's bytes over the format's bytes per second; else 0.
        static float WavSeconds(byte[] data)
        {
            int bytesPerSecond = 0;
            for (int i = 12; data.Length >= 12 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF" && i + 8 <= data.Length; i += 8 + BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(i + 4)))
            {
                string chunk = Encoding.ASCII.GetString(data, i, 4);
                if (chunk == "fmt " && i + 20 <= data.Length)
                {
                    bytesPerSecond = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(i + 16));
                }
                else if (chunk == "data" && bytesPerSecond > 0)
                {
                    return BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(i + 4)) / (float)bytesPerSecond;
                }
            }
            return 0f;
        }

        // Makes the asset a file holds, named by the file name without extension.
        internal static Object CreateAsset(string file, byte[] data, Func<string, Type, Object> loadAsset)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            Type type = AssetType(file);
            if (type == typeof(GameObject))
            {
                return Prefab.Read(Encoding.UTF8.GetString(data), name, loadAsset);
            }
            Object asset;
            if (type == typeof(Texture2D))
            {
                // Only the width and height are taken, from the big-endian fields of the PNG IHDR
                // chunk. No pixel data reaches the texture, unlike Unity's import.
                asset = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)));
            }
            else if (type == typeof(TextAsset))
            {
                asset = new TextAsset(data);
            }
            else if (type == typeof(AudioClip))
            {
                // Only RIFF WAV data is measured, so other audio gets a length of 0 here, while
                // Unity reports each clip's real duration.
                asset = new AudioClip { length = WavSeconds(data) };
            }
            else
            {
                asset = (Object)Activator.CreateInstance(type);
            }
            asset.name = name;
            return asset;
        }
    }
}
