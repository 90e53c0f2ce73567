// SLua stand-in: the attributes that mark classes and members for Lua, in the global namespace as the project uses them.
using System;

public class CustomLuaClassAttribute : Attribute
{
}

public class DoNotToLuaAttribute : Attribute
{
}

public class LuaBinderAttribute : Attribute
{
    public int order;

    public LuaBinderAttribute(int order)
    {
        this.order = order;
    }
}

namespace SLua
{
}
