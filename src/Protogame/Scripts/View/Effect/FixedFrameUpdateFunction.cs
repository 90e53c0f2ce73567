/*
 * Calls an assigned Lua function on each FixedUpdate physics step; nothing runs while it is null.
 */
using UnityEngine;
using SLua;
using Debug = UnityEngine.Debug;

public class FixedFrameUpdateFunction : MonoBehaviour
{
    private LuaFunction _UpdateFunc;
    public LuaFunction UpdateFunc { set { _UpdateFunc = value; } get { return _UpdateFunc; } }
    
    void FixedUpdate()
    {
        if (_UpdateFunc != null) _UpdateFunc.call();
    }
}
