// SLua stand-in (written from the project's calls): the engine's types in Lua. Vectors, Quaternion, Color
// and Rect go as tables ({x=,y=,z=}, {r=,g=,b=,a=}, {x=,y=,width=,height=}) tagged with a metatable named
// after the type; a destroyed UnityEngine.Object goes as nil; errors go to Debug.LogError, print to Debug.Log.
using System;
using KeraLua;
using UnityEngine;

namespace SLua
{
    public partial class LuaObject
    {
        static LuaObject()
        {
            addValueType(typeof(Vector2), new[] { "x", "y" }, f => new Vector2(f[0], f[1]), o => { var v = (Vector2)o; return new[] { v.x, v.y }; });
            addValueType(typeof(Vector3), new[] { "x", "y", "z" }, f => new Vector3(f[0], f[1], f[2]), o => { var v = (Vector3)o; return new[] { v.x, v.y, v.z }; });
            addValueType(typeof(Vector4), new[] { "x", "y", "z", "w" }, f => new Vector4(f[0], f[1], f[2], f[3]), o => { var v = (Vector4)o; return new[] { v.x, v.y, v.z, v.w }; });
            addValueType(typeof(Quaternion), new[] { "x", "y", "z", "w" }, f => new Quaternion(f[0], f[1], f[2], f[3]), o => { var v = (Quaternion)o; return new[] { v.x, v.y, v.z, v.w }; });
            addValueType(typeof(Color), new[] { "r", "g", "b", "a" }, f => new Color(f[0], f[1], f[2], f[3]), o => { var v = (Color)o; return new[] { v.r, v.g, v.b, v.a }; });
            addValueType(typeof(Rect), new[] { "x", "y", "width", "height" }, f => new Rect(f[0], f[1], f[2], f[3]), o => { var v = (Rect)o; return new[] { v.x, v.y, v.width, v.height }; });
            isDestroyed = o => o is UnityEngine.Object u && u == null;
            LuaState.errorReport = message => Debug.LogError(message);
            LuaState.printHandler = message => Debug.Log(message);
        }

        // An engine object goes as itself (not through its conversion to bool).
        public static void pushValue(IntPtr l, UnityEngine.Object o)
        {
            pushVar(l, o);
        }

        static void addValueType(Type t, string[] fields, Func<float[], object> make, Func<object, float[]> parts)
        {
            string tag = t.FullName;
            valuePushers[t] = (l, o) =>
            {
                Lua L = Lua.FromIntPtr(l);
                float[] values = parts(o);
                L.CheckStack(4);
                L.CreateTable(0, fields.Length);
                for (int i = 0; i < fields.Length; i++)
                {
                    pushString(L, fields[i]);
                    pushNumber(L, values[i]);
                    L.RawSet(-3);
                }
                L.NewMetaTable(tag);
                L.SetMetaTable(-2);
            };
            valueCheckers[t] = (l, p) =>
            {
                Lua L = Lua.FromIntPtr(l);
                switch (L.Type(p))
                {
                    case LuaType.Nil:
                    case LuaType.None:
                        return Activator.CreateInstance(t);
                    case LuaType.UserData:
                        object o = toUserObject(l, p);
                        if (o != null && o.GetType() == t)
                        {
                            return o;
                        }
                        break;
                    case LuaType.Table:
                        p = L.AbsIndex(p);
                        // Color's alpha defaults to 1, as `new Color(r, g, b)` does.
                        var values = new float[4] { 0, 0, 0, t == typeof(Color) ? 1 : 0 };
                        L.CheckStack(2);
                        for (int i = 0; i < fields.Length; i++)
                        {
                            pushString(L, fields[i]);
                            if (L.RawGet(p) != LuaType.Number)
                            {
                                L.Pop(1);
                                L.RawGetInteger(p, i + 1);
                            }
                            if (L.Type(-1) == LuaType.Number)
                            {
                                values[i] = (float)L.ToNumber(-1);
                            }
                            L.Pop(1);
                        }
                        return make(values);
                }
                throw argError(l, p, t.FullName);
            };
            valueMatchers[t] = (l, p) =>
            {
                Lua L = Lua.FromIntPtr(l);
                LuaType lt = L.Type(p);
                if (lt == LuaType.UserData)
                {
                    object o = toUserObject(l, p);
                    return o != null && o.GetType() == t;
                }
                if (lt != LuaType.Table)
                {
                    return false;
                }
                L.CheckStack(2);
                if (L.GetMetaTable(p))
                {
                    L.GetMetaTable(tag);
                    bool same = L.RawEqual(-1, -2);
                    L.Pop(2);
                    return same;
                }
                p = L.AbsIndex(p);
                pushString(L, fields[0]);
                bool named = L.RawGet(p) == LuaType.Number;
                L.Pop(1);
                bool listed = L.RawGetInteger(p, 1) == LuaType.Number;
                L.Pop(1);
                return named || listed;
            };
        }
    }
}
