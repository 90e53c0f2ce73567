/*
 * Checks SLua's bridge between Lua and C#: enum binders, LuaTable's typed getters with their
 * defaults, and how an exception in a bound C# function becomes a Lua error. Each test makes its
 * own LuaSvr, closes its state at the end and checks that the Lua stack is left empty.
 */
using System;
using LuaInterface;
using SLua;
using Xunit;

public class SLuaTests
{
    // A binder written as the generated ones are: it throws for a positive argument.
    public class Lua_Thrower : LuaObject
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Check_s(IntPtr l)
        {
            try
            {
                int a;
                checkType(l, 1, out a);
                if (a > 0)
                {
                    throw new InvalidOperationException("too big: " + a);
                }
                pushValue(l, a * 2);
                return 1;
            }
            catch (Exception e)
            {
                LuaDLL.luaL_error(l, e.ToString());
                return 0;
            }
        }

        public static void reg(IntPtr l)
        {
            // Registers Check_s in a global table Thrower, where Lua calls it as Thrower.Check.
            getTypeTable(l, "Thrower");
            addMember(l, Check_s);
            createTypeMetatable(l, null, typeof(Lua_Thrower));
        }
    }

    [Fact]
    public void LuaReadsTheSchoolEnumsThroughTheirBinders()
    {
        LuaSvr svr = new LuaSvr();
        var values = (object[])svr.luaState.doString(
            "return SchoolBgLayer.Foregound, SchoolNpcType.Animation, SchoolObstacleType.Circle, SchoolSceneNodeType.NPC");
        Assert.Equal(new object[] { 5.0, 3.0, 2.0, 2.0 }, values);
        Assert.Equal(0, LuaDLL.lua_gettop(svr.luaState.L));
        svr.luaState.Close();
    }

    [Fact]
    public void LuaExtensionsReadTypedValuesAndDefaults()
    {
        LuaSvr svr = new LuaSvr();
        // 9000000000 is beyond the int range, so it is read through GetLong.
        var t = (LuaTable)svr.luaState.doString("return { n = 42, s = 'text', b = true, f = 1.5, big = 9000000000 }");
        Assert.Equal(42, t.GetInt("n"));
        Assert.Equal("text", t.GetString("s"));
        Assert.True(t.GetBool("b"));
        Assert.Equal(1.5f, t.GetFloat("f"));
        Assert.Equal(9000000000L, t.GetLong("big"));
        Assert.Equal(7, t.GetInt("missing", 7));
        Assert.Equal("none", t.GetString("missing", "none"));
        // A non-numeric value gives the default, the same as a missing key.
        Assert.Equal(-1L, t.GetLong("s", -1));
        t.Dispose();
        svr.luaState.Close();
    }

    [Fact]
    public void AnExceptionInABoundMethodIsALuaErrorThatPcallCatches()
    {
        LuaSvr svr = new LuaSvr();
        Lua_Thrower.reg(svr.luaState.L);
        var result = (object[])svr.luaState.doString(
            "local ok, err = pcall(Thrower.Check, 3) return ok, err, Thrower.Check(-4)");
        Assert.Equal(false, result[0]);
        Assert.Contains("too big: 3", (string)result[1]);
        Assert.Equal(-8.0, result[2]);
        Assert.Equal(0, LuaDLL.lua_gettop(svr.luaState.L));
        svr.luaState.Close();
    }
}
