// SLua stand-in (written from the project's calls): LuaDLL, the C API the binders call, over KeraLua.
using System;
using KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        // Records the error for the running C# function; the Lua wrapper raises it with error()
        // once the C# side has returned, so no longjmp crosses .NET frames.
        public static int luaL_error(IntPtr l, string message)
        {
            SLua.LuaObject.setError(message);
            // Returns 0, so code after the call still runs; the C luaL_error never returns.
            return 0;
        }

        public static int lua_gettop(IntPtr l)
        {
            return Lua.FromIntPtr(l).GetTop();
        }

        public static void lua_settop(IntPtr l, int top)
        {
            Lua.FromIntPtr(l).SetTop(top);
        }

        public static void lua_pop(IntPtr l, int n)
        {
            Lua.FromIntPtr(l).Pop(n);
        }

        public static string lua_tostring(IntPtr l, int index)
        {
            return SLua.LuaObject.toStringValue(l, index);
        }

        public static void lua_pushnil(IntPtr l)
        {
            Lua.FromIntPtr(l).PushNil();
        }

        public static void lua_pushinteger(IntPtr l, long n)
        {
            Lua.FromIntPtr(l).PushInteger(n);
        }

        public static void lua_pushnumber(IntPtr l, double n)
        {
            Lua.FromIntPtr(l).PushNumber(n);
        }

        public static void lua_pushboolean(IntPtr l, bool b)
        {
            Lua.FromIntPtr(l).PushBoolean(b);
        }

        public static void lua_pushstring(IntPtr l, string s)
        {
            SLua.LuaObject.pushValue(l, s);
        }

        public static LuaTypes lua_type(IntPtr l, int index)
        {
            return (LuaTypes)Lua.FromIntPtr(l).Type(index);
        }

        public static int lua_gc(IntPtr l, LuaGCOptions what, int data)
        {
            return Lua.FromIntPtr(l).GarbageCollector((LuaGC)what, data);
        }
    }
}
