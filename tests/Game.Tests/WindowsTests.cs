using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class WindowsTests
{
    // "UI Root" with its camera: 1280x720 pixels, 1 pixel = 1 unit, the screen's centre at the root's origin.
    static GameObject MakeUI()
    {
        Screen.width = 1280;
        Screen.height = 720;
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        GameObject camGo = new GameObject("Camera");
        camGo.transform.SetParent(root.transform, false);
        Camera cam = camGo.AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 1f;
        cam.nearClipPlane = -10f;
        cam.farClipPlane = 10f;
        camGo.AddComponent<UICamera>();
        PlayerLoop.Step();
        return root;
    }

    // A 100x100 widget with a collider at the screen's centre.
    static GameObject Button(GameObject root)
    {
        GameObject go = new GameObject("Button");
        go.transform.SetParent(root.transform, false);
        go.AddComponent<UISprite>().SetDimensions(100, 100);
        go.AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 0f);
        return go;
    }

    static void Mouse(float x, float y, bool down)
    {
        Input.FeedMouse(new Vector2(x, y), 0, down);
        PlayerLoop.Step();
    }

    static LuaSvr Lua()
    {
        LuaSvr svr = new LuaSvr();
        IntPtr l = svr.luaState.L;
        Lua_ActionChain.reg(l);
        Lua_LuaBehaviour.reg(l);
        Lua_UICameraWrap.reg(l);
        svr.luaState.doString("log = {}");
        return svr;
    }

    static string Log(LuaSvr svr)
    {
        return (string)svr.luaState.doString("return table.concat(log, ',')");
    }

    [Fact]
    public void AnActionChainRunsLuaActionsInOrderWithItsWaits()
    {
        LuaSvr svr = Lua();
        GameObject go = new GameObject("Chained");
        var start = (LuaFunction)svr.luaState.doString(@"return function(go)
            local chain = ActionChain.Create(go)
            chain:Add(function() table.insert(log, 'a') end)
            chain:Wait(0.5)
            chain:Add(function() table.insert(log, 'b') end)
            chain:Execute()
        end");
        start.call(go);
        for (int i = 0; i < 4; i++)
        {
            PlayerLoop.Step(0.1f);
        }
        Assert.Equal("a", Log(svr));
        PlayerLoop.Step(0.1f);
        PlayerLoop.Step(0.1f);
        Assert.Equal("a,b", Log(svr));
        PlayerLoop.Step();
        Assert.Null(go.GetComponent<ActionChain>());
        Object.DestroyImmediate(go);
        svr.luaState.Close();
    }

    [Fact]
    public void ALuaBehaviourForwardsStartUpdateClickAndPressArgumentsToItsLuaClass()
    {
        LuaSvr svr = Lua();
        GameObject root = MakeUI();
        GameObject button = Button(root);
        var luaClass = (LuaTable)svr.luaState.doString(@"return {
            SetGameObject = function(self, go) self.go = go end,
            SetBehaviour = function(self, b) self.b = b end,
            Start = function(self) table.insert(log, 'Start ' .. self.go.name) end,
            Update = function(self) self.updates = (self.updates or 0) + 1 end,
            OnPress = function(self, pressed) table.insert(log, 'Press ' .. tostring(pressed)) end,
            OnClick = function(self) table.insert(log, 'Click') end }");
        button.AddComponent<LuaBehaviour>().BindLuaClass(luaClass, "ButtonClass");
        Mouse(640f, 360f, true);
        Mouse(640f, 360f, false);
        Assert.Equal("Start Button,Press true,Press false,Click", Log(svr));
        Assert.Equal(2.0, luaClass["updates"]);
        Object.DestroyImmediate(root);
        svr.luaState.Close();
    }

    [Fact]
    public void TouchListenersReportPressDragClickAndASwipe()
    {
        GameObject root = MakeUI();
        GameObject button = Button(root);
        var log = new List<string>();
        TouchEventListener listener = TouchEventListener.Get(button);
        listener.onPress += (go, pos, pressed) => log.Add("Press " + pressed + " " + pos.x);
        listener.onClick += (go, pos) => log.Add("Click " + pos.x);
        listener.onDrag += (go, pos, delta) => log.Add("Drag " + delta.x);
        button.AddComponent<SwipeEventListener>().AddHorizontalEvent(() => log.Add("Left"), () => log.Add("Right"));
        Mouse(620f, 360f, true);
        Mouse(620f, 360f, false);
        Mouse(600f, 360f, true);
        Mouse(700f, 360f, true);
        Mouse(700f, 360f, false);
        Assert.Equal(new[] { "Press True 620", "Press False 620", "Click 620", "Press True 600", "Drag 100", "Press False 700", "Right" }, log);
        Assert.Same(listener, TouchEventListener.Get(button));
        Object.DestroyImmediate(root);
    }

    [Fact]
    public void UICameraWrapFromLuaStopsAndRestoresTouches()
    {
        LuaSvr svr = Lua();
        GameObject root = MakeUI();
        int clicks = 0;
        TouchEventListener.Get(Button(root)).onClick += (go, pos) => clicks++;
        svr.luaState.doString("UICameraWrap.IncRaycastDepressCount()");
        Mouse(640f, 360f, true);
        Mouse(640f, 360f, false);
        Assert.Equal(0, clicks);
        svr.luaState.doString("UICameraWrap.DecRaycastDepressCount()");
        Mouse(640f, 360f, true);
        Mouse(640f, 360f, false);
        Assert.Equal(1, clicks);
        Object.DestroyImmediate(root);
        svr.luaState.Close();
    }
}
