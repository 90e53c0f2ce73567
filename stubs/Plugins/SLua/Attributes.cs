// SLua stand-in (written from the project's calls): the attributes the scripts and binders use.
using System;

// In the global namespace: the project's scripts use [CustomLuaClass] without `using SLua`.
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
public class CustomLuaClassAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.All)]
public class DoNotToLuaAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Class)]
public class LuaBinderAttribute : Attribute
{
    public int order;

    public LuaBinderAttribute(int order)
    {
        this.order = order;
    }
}

namespace LuaInterface
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
