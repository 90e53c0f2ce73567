using SLua;
using UnityEngine;

// Starts the Lua server and lets `require` read the Lua sources (TextAssets) of the Lua bundle until ClearLoader.
public class LuaScriptManager
{
    LuaSvr _LuaSvr;
    AssetReference _LuaRef;

    public LuaSvr LuaServer
    {
        get { return _LuaSvr; }
    }

    public void Init(AssetReference luaRef)
    {
        _LuaRef = luaRef;
        LuaState.loaderDelegate = LoadScript;
        _LuaSvr = new LuaSvr();
    }

    byte[] LoadScript(string fileName)
    {
        TextAsset asset = _LuaRef.LoadFromAssetBundle(fileName, AssetResourceType.TextAsset) as TextAsset;
        return asset == null ? null : asset.bytes;
    }

    public void ClearLoader()
    {
        LuaState.loaderDelegate = null;
        _LuaRef = null;
    }
}
