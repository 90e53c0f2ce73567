/*
 * xUnit tests that drive the booted game's Lua window bridge end to end. Each test gets a fresh
 * app: the constructor clears the scene, boots, writes a zipped JSON window prefab as a bundle and
 * runs a frame, and Dispose clears the scene again and drops the instance pool. Tests run Lua with
 * doString, step the player loop so loading, input and timers run, then read results back from Lua
 * globals such as log, wnd and ok. Input goes in through Mouse, one sample per frame, and Drag.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using SLua;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class WindowsTests : IDisposable
{
    /// <summary>
    /// The ControllerTable maps the key "ok" to Buttons/BtnOK, a 100x100 sprite with a box collider
    /// at the origin, so it covers screen x 590..690 and y 310..410. Points such as 600 or 640 hit
    /// it and 100 misses.
    /// </summary>
    const string WindowPrefab = @"{ ""name"": ""TestWindow"",
        ""components"": [ { ""type"": ""UIPanel"" },
            { ""type"": ""ControllerTable"", ""keys"": [ ""ok"" ], ""values"": [ { ""ref"": ""Buttons/BtnOK"" } ] } ],
        ""children"": [
            { ""name"": ""Title"", ""components"": [ { ""type"": ""UILabel"", ""text"": ""Hello"" } ] },
            { ""name"": ""Buttons"", ""children"": [
                { ""name"": ""BtnOK"", ""components"": [ { ""type"": ""UISprite"", ""mWidth"": 100, ""mHeight"": 100 },
                    { ""type"": ""BoxCollider"", ""size"": [ 100, 100, 0 ] }, { ""type"": ""Rigidbody2D"" } ] } ] } ] }";

    /// <summary>
    /// Kept from Boot so a test can check that the preloader window is gone once a window shows.
    /// </summary>
    readonly GameInit init;
    readonly LuaState lua;

    // The booted app with its UI camera seeing 1280x720 pixels (1 pixel = 1 unit, the screen's centre at the origin),
    // a bundle "ui/testwindow" holding the window prefab in the app's own folder.
    public WindowsTests()
    {
        lua = Boot("ui/testwindow", "TestWindow", WindowPrefab, out init);
        PlayerLoop.Step();
    }

    // Boots the app (its UI camera comes with the boot scene) and writes the bundle (e.g. "ui/testwindow") with the window prefab; answers the app's Lua.
    internal static LuaState Boot(string bundle, string prefabName, string prefab, out GameInit init)
    {
        ClearScene();
        // The lambda is the condition the boot waits on; the Lua server must exist because the
        // return line reads its state.
        init = StartTests.Boot(NativeUtils.BundleVersion(), () => AppMain.LuaServer != null);
        // For "ui/testwindow" the folder is <streamingAssets>/unity/ui, the file is
        // testwindow.unity3d and the entry is Assets/LiveData/ui/testwindow/TestWindow.prefab.
        string dir = Path.Combine(Application.streamingAssetsPath, "unity", Path.GetDirectoryName(bundle));
        Directory.CreateDirectory(dir);
        // File.Create overwrites an earlier test's bundle. The nested usings close the entry
        // stream before the archive, so the entry is complete when the archive is finished.
        using (ZipArchive zip = new ZipArchive(File.Create(Path.Combine(dir, Path.GetFileName(bundle) + ".unity3d")), ZipArchiveMode.Create))
        using (Stream s = zip.CreateEntry("Assets/LiveData/" + bundle + "/" + prefabName + ".prefab").Open())
        {
            byte[] json = Encoding.UTF8.GetBytes(prefab);
            s.Write(json, 0, json.Length);
        }
        return AppMain.LuaServer.luaState;
    }

    public void Dispose()
    {
        ClearScene();
        // Destroying the pool root keeps pooled objects from one test out of the next; the
        // following frame lets the teardown settle.
        Object.DestroyImmediate(AppMain.Instance.InstancePoolRoot);
        PlayerLoop.Step();
    }

    // The boot scene (an earlier boot's too) and the objects the tests make; the app's services stay, as they do in the game.
    internal static void ClearScene()
    {
        foreach (string name in new[] { "UI Root", "GameInit", "PreloaderWindow", "Chained", "Message" })
        {
            // GameObject.Find returns one match at a time, so the search repeats until no object
            // with the name is left, covering copies made by repeated boots.
            for (GameObject go = GameObject.Find(name); go != null; go = GameObject.Find(name))
            {
                Object.DestroyImmediate(go);
            }
        }
    }

    // Lua opens the window; frames run until it is shown and the input block of its loading is over.
    internal void OpenWindow()
    {
        OpenWindow(lua, "ui/testwindow", "TestWindow");
        Lua("ok = GameWindowWrap.GetControlByKey(wnd, 'ok')");
    }

    internal static void OpenWindow(LuaState lua, string bundle, string prefabName)
    {
        // The show callback appends to log, and Frames polls log[1] for it. Bundle and prefab
        // names are spliced into Lua source unescaped, so they must not contain a single quote.
        lua.doString(@"log = {}
            Win = {}
            function Win:__OnNativeShow(h) table.insert(log, 'show ' .. h) end
            wnd = GameWindowWrap.AsyncShowWindow('" + bundle + "', '" + prefabName + @"', Win, false)");
        Frames(lua);
        // Clears the show entry so tests see only the events they cause.
        lua.doString("log = {}");
    }

    void Frames()
    {
        Frames(lua);
    }

    // Frames (and time for the bundle's read) until the window shows, then until the input block of its loading is over.
    internal static void Frames(LuaState lua)
    {
        // Up to 1000 frames, each followed by a 1 ms sleep, give the bundle's read time to finish.
        // doString yields null while log[1] is nil. If the window never shows, the loop simply
        // ends and the test's later checks fail.
        for (int i = 0; i < 1000 && lua.doString("return log[1]") == null; i++)
        {
            PlayerLoop.Step();
            Thread.Sleep(1);
        }
        // A fixed 40 frames outlast the input block that loading sets.
        for (int i = 0; i < 40; i++)
        {
            PlayerLoop.Step();
        }
    }

    internal object Lua(string code)
    {
        return lua.doString(code);
    }

    internal GameObject Control(string name)
    {
        // Lua numbers arrive as double and are converted to an int handle. A handle whose object
        // was destroyed yields null, as the create test shows.
        return GameWindow.GetObject(Convert.ToInt32(Lua("return " + name)));
    }

    internal static void Mouse(float x, float y, bool down)
    {
        // Button 0 at the given screen pixel, followed by one frame, so each call is one processed
        // mouse sample.
        Input.FeedMouse(new Vector2(x, y), 0, down);
        PlayerLoop.Step();
    }

    // A finger drags through example/Boot's drag event: down at the first point, moved to the second over 10 frames, lifted there.
    internal static void Drag(float x1, float y1, float x2, float y2)
    {
        // Coordinates are formatted with the current culture's ToString before being passed as
        // strings.
        Program.Feed(new[] { "drag", x1.ToString(), y1.ToString(), x2.ToString(), y2.ToString() });
        PlayerLoop.Step();
    }

    [Fact]
    public void AWindowFromABundleIsShownHiddenShownAgainAndClosedWithItsLuaCallbacks()
    {
        // This first callback replaces log instead of appending, so the Hide and Show issued
        // before loading finishes must leave exactly one show entry.
        Lua("log = {} Win = { __OnNativeShow = function(self, h) log = { 'show ' .. h } end } wnd = GameWindowWrap.AsyncShowWindow('ui/testwindow', 'TestWindow', Win, false)");
        Lua("GameWindowWrap.Hide(wnd) GameWindowWrap.Show(wnd)");
        Frames();
        double wnd = (double)Lua("return wnd");
        Assert.Equal("show " + wnd, Lua("return table.concat(log, ',')"));
        Assert.Equal(AppMain.Instance.UIRoot.transform, GameWindow.GetObject((int)wnd).transform.parent);
        // Unity's overloaded == is used because a destroyed object is not a plain C# null.
        Assert.True(init.PreloaderWindow == null);
        Lua(@"function Win:__OnNativeHide() table.insert(log, 'hide') end
            function Win:__OnNativeShow(h) table.insert(log, 'show ' .. h) end
            function Win:__OnNativeClose() table.insert(log, 'close') end");
        // The second Close adds nothing; the expected log holds a single close.
        Lua("GameWindowWrap.Hide(wnd) GameWindowWrap.Show(wnd) GameWindowWrap.Close(wnd) GameWindowWrap.Close(wnd)");
        Assert.Equal("show " + wnd + ",hide,show " + wnd + ",close", Lua("return table.concat(log, ',')"));
        // The window's removal is checked only after one more frame.
        PlayerLoop.Step();
        Assert.Null(GameWindow.GetGameWindow((int)wnd));
        Assert.Null(AppMain.Instance.UIRoot.transform.Find("TestWindow"));
    }

    [Fact]
    public void ControlsAreFoundByTheControllerTableAndByName()
    {
        OpenWindow();
        // GetParent answers -1 for ok until its parent has a handle; after 'Buttons' is looked up
        // by name, the same call returns that handle. 'Title' is also found by name, while the
        // unknown key 'Nothing' gives -1.
        var found = (object[])Lua(@"
            local parentOfOk = UIControlWrap.GetParent(wnd, ok)
            local buttons = GameWindowWrap.GetControlByKey(wnd, 'Buttons')
            return parentOfOk, GameWindowWrap.GetControlChildByKey(wnd, buttons, 'BtnOK') == ok,
                GameWindowWrap.GetControlGameObject(ok).name, GameWindowWrap.GetControlByKey(wnd, 'Title') > 0,
                GameWindowWrap.GetControlByKey(wnd, 'Nothing'), UIControlWrap.GetParent(wnd, ok) == buttons");
        Assert.Equal(new object[] { -1.0, true, "BtnOK", true, -1.0, true }, found);
    }

    [Fact]
    public void UIControlWrapCreatesClonesMovesAndDestroysControls()
    {
        OpenWindow();
        Lua(@"title = GameWindowWrap.GetControlByKey(wnd, 'Title')
            made = UIControlWrap.CreateGameObject(wnd, title, 'Made')
            UIControlWrap.SetPosition(wnd, made, {x = 10, y = 20, z = 0})
            UIControlWrap.SetScaleScalar(wnd, made, 2, 2, 1)
            UIControlWrap.SetRotationEuler(wnd, made, {x = 0, y = 0, z = 90})
            clone = GameWindowWrap.CloneWidget(wnd, title, ok)
            UIControlWrap.SetParent(wnd, made, ok)
            UIControlWrap.SetDepth(wnd, ok, 7)
            UIControlWrap.SetAlpha(wnd, ok, 0.5)
            UIControlWrap.SetActive(wnd, title, false)");
        GameObject made = Control("made");
        GameObject ok = Control("ok");
        Assert.Equal(ok.transform, made.transform.parent);
        // Reparenting under ok leaves made's local position at zero even though it was set to
        // 10,20 before, so the position is set again and checked.
        Assert.Equal(Vector3.zero, made.transform.localPosition);
        Lua("UIControlWrap.SetPositionScalar(wnd, made, 10, 20, 0)");
        Assert.Equal(new Vector3(10f, 20f, 0f), made.transform.localPosition);
        Assert.Equal(ok.transform, Control("clone").transform.parent);
        Assert.Equal("Hello", Control("clone").GetComponent<UILabel>().text);
        Assert.Equal(7, ok.GetComponent<UISprite>().depth);
        Assert.Equal(0.5, (double)Lua("return UIControlWrap.GetAlpha(wnd, ok)"), 3);
        Assert.Equal(false, Lua("return UIControlWrap.IsActive(wnd, title)"));
        // Rotation and scale are set again after the reparenting so the read-back reflects values
        // applied under ok.
        var euler = (LuaTable)Lua("UIControlWrap.SetRotationEuler(wnd, made, {x = 0, y = 0, z = 90}) UIControlWrap.SetScaleScalar(wnd, made, 2, 2, 1) return UIControlWrap.GetRotationEuler(wnd, made)");
        Assert.Equal(90.0, (double)euler["z"], 3);
        Assert.Equal(new Vector3(2f, 2f, 1f), made.transform.localScale);
        Lua("UIControlWrap.DestroyGameObject(wnd, made)");
        PlayerLoop.Step();
        // Unity's == on the destroyed object is needed here, while the handle lookup gives a real
        // null.
        Assert.True(made == null);
        Assert.Null(Control("made"));
    }

    [Fact]
    public void ClickPressHoverDragAndSwipeReachLua()
    {
        OpenWindow();
        // Parks the pointer off the button so the later move onto it produces hover true.
        Mouse(100f, 100f, false);
        Lua(@"log = {}
            other = GameWindowWrap.CloneWidget(wnd, ok, GameWindowWrap.GetControlByKey(wnd, 'Buttons'))
            UIControlWrap.SetPositionScalar(wnd, other, -100, 0, 0)
            UIControlWrap.AddOnDragHover(wnd, other, function(x, y) table.insert(log, 'dragover ' .. x .. ' ' .. y) end)
            UIControlWrap.AddOnHover(wnd, ok, function(x, y, over) table.insert(log, 'hover ' .. tostring(over) .. ' ' .. x) end)
            UIControlWrap.AddOnPress(wnd, ok, function(x, y, down) table.insert(log, 'press ' .. tostring(down) .. ' ' .. x) end)
            UIControlWrap.AddOnClick(wnd, ok, function(x, y) table.insert(log, 'click ' .. x .. ' ' .. y) end)
            UIControlWrap.AddOnDrag(wnd, ok, function(x, y, dx, dy) table.insert(log, 'drag ' .. dx) end)
            UIControlWrap.AddOnSwipe(wnd, ok, function() table.insert(log, 'left') end, function() table.insert(log, 'right') end)");
        Mouse(600f, 350f, false);
        Mouse(600f, 350f, true);
        Mouse(600f, 350f, false);
        // Drags from 680 to 580: the reported dx values, -50 then nine steps of -10 in the
        // expected log, sum to -100. The finger passes 580 over the clone placed at -100 (screen
        // 490..590), giving dragover, and the leftward lift gives the left swipe.
        Drag(680f, 360f, 580f, 360f);
        Mouse(100f, 100f, false);
        Assert.Equal("hover true 600,press true 600,press false 600,click 600 350,press true 680,drag -50,drag -10,drag -10,drag -10,drag -10,dragover 580 360,drag -10,press false 580,left,hover false 100",
            Lua("return table.concat(log, ',')"));
        // A rightward drag over the button fires the right swipe handler last.
        Drag(600f, 360f, 700f, 360f);
        Assert.Equal("right", Lua("return log[#log]"));
    }

    [Fact]
    public void ALuaClassBoundWithBindLuaBehavourGetsStartUpdateAndClicks()
    {
        OpenWindow();
        Lua(@"log = {}
            Btn = {}
            function Btn:SetGameObject(go) self.go = go end
            function Btn:SetBehaviour(b) self.behaviour = b end
            function Btn:Start() table.insert(log, 'start ' .. self.go.name) end
            function Btn:Update() self.updates = (self.updates or 0) + 1 end
            function Btn:OnPress(down) table.insert(log, 'press ' .. tostring(down)) end
            function Btn:OnClick() table.insert(log, 'click') end
            UIControlWrap.BindLuaBehavour(wnd, ok, Btn, 'Btn')");
        // The screen centre, 640,360, is over BtnOK.
        Mouse(640f, 360f, true);
        Mouse(640f, 360f, false);
        Assert.Equal("start BtnOK,press true,press false,click", Lua("return table.concat(log, ',')"));
        // Two frames ran after binding, one per Mouse call, so Update counted 2; Start logged once
        // on the first of them.
        Assert.Equal(2.0, Lua("return Btn.updates"));
    }

    [Fact]
    public void SimpleIocEventsReachTheLuaSimpleIocManager()
    {
        // No window is needed; C# dispatches go to the global simpleIocManager's
        // DispatcherEvent4C, whose params are joined with '/', so 12 becomes "12".
        Lua(@"log = {}
            simpleIocManager = { DispatcherEvent4C = function(evt, ...) table.insert(log, evt .. ':' .. table.concat({...}, '/')) end }");
        SimpleIocManager.DispatcherEvent("Score", 12, "gold");
        SimpleIocMessage message = new GameObject("Message").AddComponent<SimpleIocMessage>();
        message.EventName = "Tap";
        message.ParamList = new[] { "a", "b" };
        message.Dispatcher();
        Assert.Equal("Score:12/gold,Tap:a/b", Lua("return table.concat(log, ',')"));
    }

    [Fact]
    public void ATimerCallsLuaAtItsIntervalItsCountThenCompletesAndGoesWithItsWindow()
    {
        OpenWindow();
        Lua(@"log = {}
            timer = TimerWrap.CreateTimer(wnd, 0.25)
            TimerWrap.RegisterTimerEvent(timer, function() table.insert(log, 'tick') end)
            TimerWrap.RegisterTimerCompleteEvent(timer, function() table.insert(log, 'done') end)
            TimerWrap.SetRepeatCount(timer, 3)
            TimerWrap.Start(timer)");
        // Five 0.1 s frames bring only the first tick of the 0.25 s timer.
        for (int i = 0; i < 5; i++)
        {
            PlayerLoop.Step(0.1f);
        }
        Assert.Equal("tick", Lua("return table.concat(log, ',')"));
        for (int i = 0; i < 10; i++)
        {
            PlayerLoop.Step(0.1f);
        }
        // After ten more frames the repeat count of 3 is reached and the complete callback follows
        // the third tick.
        Assert.Equal("tick,tick,tick,done", Lua("return table.concat(log, ',')"));
        Assert.Equal(new object[] { 3.0, false }, Lua("return TimerWrap.CurrentCount(timer), TimerWrap.Running(timer)"));
        // A second timer made on the window is removed with it, and it is checked one frame after
        // Close.
        int other = Convert.ToInt32(Lua("other = TimerWrap.CreateTimer(wnd, 0.25) return other"));
        Lua("GameWindowWrap.Close(wnd)");
        PlayerLoop.Step();
        Assert.Null(TimerManager.GetTimer(other));
    }

    [Fact]
    public void WidgetColliderAndRigidbodyWrappersChangeWhatTheyName()
    {
        OpenWindow();
        var size = (LuaTable)Lua(@"UIWidgetWrap.SetSize(wnd, ok, 60, 40)
            UIWidgetWrap.SetColorScalar(wnd, ok, 1, 0, 0, 1)
            ColliderWrap.SetBoxSize(wnd, ok, 60, 40)
            ColliderWrap.SetBoxCenter(wnd, ok, 5, 0)
            UIRigidBody2DWrap.SetGravityScale(wnd, ok, 0)
            UIRigidBody2DWrap.SetVelocity(wnd, ok, {x = 1, y = 2})
            UIRigidBody2DWrap.AddForce(wnd, ok, {x = 50, y = 0})
            return UIWidgetWrap.GetSize(wnd, ok)");
        GameObject ok = Control("ok");
        // GetSize reports the width just set.
        Assert.Equal(60.0, size["x"]);
        Assert.Equal(new Color(1f, 0f, 0f, 1f), ok.GetComponent<UISprite>().color);
        Assert.Equal(new Vector3(60f, 40f, 1f), ok.GetComponent<BoxCollider>().size);
        Assert.Equal(new Vector3(5f, 0f, 0f), ok.GetComponent<BoxCollider>().center);
        var velocity = (LuaTable)Lua("return UIRigidBody2DWrap.GetVelocity(wnd, ok)");
        // Velocity was set to 1,2 and the force raised x to 2, while y stayed 2.
        Assert.Equal(new object[] { 2.0, 2.0 }, new[] { velocity["x"], velocity["y"] });
        Assert.Equal(0f, ok.GetComponent<Rigidbody2D>().gravityScale);
        int clicks = 0;
        TouchEventListener.Get(ok).onClick += (go, pos) => clicks++;
        Lua("UIColliderWrap.SetEnabled(wnd, ok, false) UIMonoBehaviour.SetEnabled(wnd, ok, 'TouchEventListener', false)");
        Assert.Equal(new object[] { false, false }, Lua("return UIColliderWrap.GetEnabled(wnd, ok), UIMonoBehaviour.GetEnabled(wnd, ok, 'TouchEventListener')"));
        // The resized box, 60x40 centred 5 units right, spans screen x 615..675, so 645 is inside
        // it.
        Mouse(645f, 360f, true);
        // With both the collider and the listener disabled, this press and release adds no click.
        Mouse(645f, 360f, false);
        Lua("UIColliderWrap.SetEnabled(wnd, ok, true) UIMonoBehaviour.SetEnabled(wnd, ok, 'TouchEventListener', true)");
        Mouse(645f, 360f, true);
        // Re-enabled, this press and release is the one counted click.
        Mouse(645f, 360f, false);
        Lua("UICameraWrap.IncRaycastDepressCount()");
        Mouse(645f, 360f, true);
        // While the raycast depress count is raised, the press does not reach the listener, so the
        // total stays 1.
        Mouse(645f, 360f, false);
        Assert.Equal(1, clicks);
        // Lowering the count again restores raycasts for the rest of the run.
        Lua("UICameraWrap.DecRaycastDepressCount()");
    }

    [Fact]
    public void AnActionChainRunsLuaActionsInOrderWithItsWaits()
    {
        // Named "Chained" so ClearScene removes it after the test.
        GameObject go = new GameObject("Chained");
        ((LuaFunction)Lua(@"log = {}
            return function(go)
                local chain = ActionChain.Create(go)
                chain:Add(function() table.insert(log, 'a') end)
                chain:Wait(0.5)
                chain:Add(function() table.insert(log, 'b') end)
                chain:Execute()
            end")).call(go);
        for (int i = 0; i < 4; i++)
        {
            PlayerLoop.Step(0.1f);
        }
        // The first action runs at once, but 0.4 s is still inside the 0.5 s wait.
        Assert.Equal("a", Lua("return table.concat(log, ',')"));
        PlayerLoop.Step(0.1f);
        PlayerLoop.Step(0.1f);
        // At 0.6 s the wait has passed and the second action has run.
        Assert.Equal("a,b", Lua("return table.concat(log, ',')"));
        PlayerLoop.Step();
        // One frame after the chain finishes, its component is gone from the object.
        Assert.Null(go.GetComponent<ActionChain>());
    }
}
