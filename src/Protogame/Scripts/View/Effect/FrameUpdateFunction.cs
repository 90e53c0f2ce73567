/*
 * Forwards Unity's Update and LateUpdate to optional Lua functions, so Lua code can run each frame
 * and again after all Update calls. A null function is skipped.
 */
using UnityEngine;
using SLua;
using Debug = UnityEngine.Debug;

public class FrameUpdateFunction : MonoBehaviour
{
    private LuaFunction _UpdateFunc;
    private LuaFunction _LateUpdateFunc;
    public LuaFunction UpdateFunc { set { _UpdateFunc = value; } get { return _UpdateFunc; } }
    public LuaFunction LateUpdateFunc { set { _LateUpdateFunc = value; } get { return _LateUpdateFunc; } }
    
    void Update()
    {
        if (_UpdateFunc != null) _UpdateFunc.call();
    }

    void LateUpdate()
    {
        if (_LateUpdateFunc != null) _LateUpdateFunc.call();
    }
}
