/*
 * Forwards Unity lifecycle and input callbacks on a GameObject to methods of a bound Lua table.
 * BindLuaClass must run before Start, because every forwarded event goes through CallMethod, which
 * indexes the bound table.
 */
using UnityEngine;

using LuaInterface;
using SLua;

public class LuaBehaviour : MonoBehaviour
{
    public string luaClassName = null;
    LuaTable luaClassIntance = null;

    /// <summary>
    /// The table must define SetGameObject and SetBehaviour. Each is called with the table first,
    /// followed by the GameObject or this component.
    /// </summary>
    public void BindLuaClass(LuaTable luaTable, string className)
    {
        luaClassIntance = luaTable;
        luaClassName = className;

        //bind game object first;
        LuaFunction func = luaTable["SetGameObject"] as LuaFunction;
        func.call(luaTable, gameObject);

        LuaFunction func2 = (luaTable["SetBehaviour"] as LuaFunction);
        func2.call(luaTable, this);
    }

    public LuaTable GetLuaClass() { return luaClassIntance; }
    public string GetLuaClassName() { return luaClassName; }

    public void Awake()
    {
    }

    void Start()
    {
        CallMethod("Start");
    }

    void Update()
    {
        CallMethod("Update");
    }

    public void OnClick()
    {
        CallMethod("OnClick");
    }

    public void OnDoubleClick()
    {
        CallMethod("OnDoubleClick");
    }

    public void OnHover(bool isOver)
    {
        CallMethod("OnHover", isOver);
    }

    public void OnPress(bool isPressed)
    {
        CallMethod("OnPress", isPressed);
    }

    public bool OnDragDropEnd(GameObject go, string DataKey)
    {
        object ret = CallMethod("OnDragDropEnd", go, DataKey);
        // A missing handler or a nil result counts as true.
        if (ret == null)
            return true;
        else
            return (bool)ret;
    }
    void OnDestroy()
    {
        CallMethod("OnDestroy");
    }
    public void DestroySelf()
    {
        // Destroys only this component; the GameObject stays.
        GameObject.Destroy(this);
    }

    /// <summary>
    /// Calls the named Lua function with the table as self ahead of args and returns its result.
    /// Returns null when the table has no such entry.
    /// </summary>
    public object CallMethod(string funcName, params object[] args)
    {
        if (luaClassIntance[funcName] != null)
        {
            object[] selfAndArgs = new object[args.Length + 1];
            selfAndArgs[0] = luaClassIntance;
            args.CopyTo(selfAndArgs, 1);
            return (luaClassIntance[funcName] as LuaFunction).call(selfAndArgs);
        }
        return null;
    }
}
