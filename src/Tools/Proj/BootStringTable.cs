/*
 * Maps string keys to texts read from the BootStringTable text asset under Resources. The asset is
 * loaded into the shared static dictionary on the first Get or Exists call.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;

/// <summary>
/// 只处理安装包内的string table内容
/// </summary>
[CustomLuaClass]
public class BootStringTable
{
    public static Dictionary<string, string> _Dictionary;

    static void LoadBootStringTable()
    {
        TextAsset textAsset = Resources.Load("BootStringTable", typeof(TextAsset)) as TextAsset;
        ByteReader br = new ByteReader(textAsset.bytes);
        _Dictionary = br.ReadDictionary();
    }

    static public string Get(string key)
    {
        if (_Dictionary == null)
        {
            LoadBootStringTable();
        }
        string val;
        if (_Dictionary.TryGetValue(key, out val))
            return val;
        // A missing key is returned unchanged as its own text.
        return key;
    }

    static public bool Exists(string key)
    {
        if (_Dictionary == null)
        {
            LoadBootStringTable();
        }
        return _Dictionary.ContainsKey(key);
    }
}
