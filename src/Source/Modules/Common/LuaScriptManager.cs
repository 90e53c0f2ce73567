using SLua;
using UnityEngine;

// Starts the Lua server and lets `require` and doFile read the Lua sources (TextAssets) of the Lua bundle.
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
        _LuaRef.ManualGrab();
        LuaState.loaderDelegate = LoadScript;
        _LuaSvr = new LuaSvr();
    }

    byte[] LoadScript(string fileName)
    {
        TextAsset asset = _LuaRef.LoadFromAssetBundle(fileName, AssetResourceType.TextAsset) as TextAsset;
        return asset == null ? null : asset.bytes;
    }

    // Main has started and AppMain lets go of the bundle (its UnGrab matches Init's grab). The loader keeps the sources
    // for what Lua requires later (RunLuaTestSuits' Test/TestSuits too): the bundle's loaded objects, found by name, under its own hold.
    public void ClearLoader()
    {
        _LuaRef.UnloadRawData();
        _LuaRef.ManualGrab();
    }
}
