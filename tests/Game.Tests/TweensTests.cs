using System;
using System.IO;
using System.Text;
using GameKit;
using SLua;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TweensTests : IDisposable
{
    // The game's map from a Lua ease type to its curve (an internal class).
    static readonly Func<UTweenEaseType, Easings> GetErasings = (Func<UTweenEaseType, Easings>)Delegate.CreateDelegate(
        typeof(Func<UTweenEaseType, Easings>), typeof(UTweenEaseType).Assembly.GetType("UTweenEraseHelper").GetMethod("GetErasings"));

    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own object; Dispose destroys it.
    /// </summary>
    readonly GameObject go = new GameObject("Tweened");
    WindowsTests windows;

    public void Dispose()
    {
        Object.DestroyImmediate(go);
        if (windows != null)
        {
            windows.Dispose();
        }
        // One more frame, so destroyed objects are gone before the next test.
        PlayerLoop.Step();
    }

    // The booted app with WindowsTests' test window open (wnd; its sprite button ok, its label title).
    void OpenWindow()
    {
        windows = new WindowsTests();
        windows.OpenWindow();
        // done(name) returns a callback that appends name to log, so tests can read which
        // callbacks ran.
        Lua("title = GameWindowWrap.GetControlByKey(wnd, 'Title') log = {} function done(name) return function() table.insert(log, name) end end");
    }

    object Lua(string code)
    {
        return windows.Lua(code);
    }

    string Log()
    {
        return (string)Lua("return table.concat(log, ',')");
    }

    // An instance of the prefab written as JSON, read from a bundle as the asset system reads one.
    GameObject Instantiate(string json)
    {
        // A unique file per call; the bundle is read into memory, so the file can be deleted at
        // once.
        string file = Path.Combine(Path.GetTempPath(), "tweens-" + Guid.NewGuid().ToString("N") + ".unity3d");
        AssetsTests.Bundle(file, ("Assets/LiveData/fx/fx/Fx.prefab", Encoding.UTF8.GetBytes(json)));
        AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(File.ReadAllBytes(file));
        File.Delete(file);
        GameObject made = (GameObject)Object.Instantiate(bundle.LoadAsset("Assets/LiveData/fx/fx/Fx.prefab"));
        made.transform.SetParent(go.transform, false);
        return made;
    }

    static void Frames(float seconds)
    {
        // Steps of 0.05 s; the 0.001 margin absorbs float drift, so 0.25 gives 5 steps, not 6.
        for (float t = 0f; t < seconds - 0.001f; t += 0.05f)
        {
            PlayerLoop.Step(0.05f);
        }
    }

    [Fact]
    public void EachEaseTypeRunsFromZeroToOneAndItsFormsMeetInTheMiddle()
    {
        foreach (UTweenEaseType type in Enum.GetValues(typeof(UTweenEaseType)))
        {
            Easings e = GetErasings(type);
            Assert.Equal(0f, e.Ease(0f), 4);
            Assert.Equal(1f, e.Ease(1f), 4);
            string name = type.ToString();
            // Symmetric forms and linear pass through 0.5 at the midpoint.
            if (name.EndsWith("InOut") || name.EndsWith("OutIn") || name == "LinearNone")
            {
                Assert.Equal(0.5f, e.Ease(0.5f), 4);
            }
            else if (name.EndsWith("In"))
            {
                // An In type's Out form is two members further in the enum.
                Easings outForm = GetErasings(type + 2);
                // Out(t) = 1 - In(1 - t), so at 0.5 the two add up to 1.
                Assert.Equal(1f, e.Ease(0.5f) + outForm.Ease(0.5f), 4);
                Assert.True(e.Ease(0.5f) < 0.5f, name);
            }
        }
        // 0.5² = 0.25; 1 - 0.5³ = 0.875; 8 × 0.25⁴ = 0.03125.
        Assert.Equal(0.25f, GetErasings(UTweenEaseType.QuadraticIn).Ease(0.5f), 4);
        Assert.Equal(0.875f, GetErasings(UTweenEaseType.CubicOut).Ease(0.5f), 4);
        Assert.Equal(0.03125f, GetErasings(UTweenEaseType.QuarticInOut).Ease(0.25f), 4);
    }

    [Fact]
    public void MapIconPulsesItsScaleForever()
    {
        go.AddComponent<MapIconEffectFunction>();
        // A zero step runs the component's start before time moves.
        PlayerLoop.Step(0f);
        Frames(0.25f);
        // The scale reaches 1.02 at 0.5 s, is back at 1 at 1 s, and rises again after that.
        Assert.Equal(1.01f, go.transform.localScale.x, 3);
        Frames(0.25f);
        Assert.Equal(1.02f, go.transform.localScale.y, 3);
        Frames(0.5f);
        Assert.Equal(1f, go.transform.localScale.x, 3);
        Frames(0.3f);
        Assert.True(go.transform.localScale.x > 1.005f);
    }

    [Fact]
    public void ShakeOnceShakesByItsAmountThenPutsTheControlBackAndGoes()
    {
        go.transform.localPosition = new Vector3(10f, 20f, 0f);
        ShakeOnceFunction.amount = new Vector3(5f, 5f, 0f);
        ShakeOnceFunction.time = 0.5f;
        go.AddComponent<ShakeOnceFunction>();
        Frames(0.2f);
        Vector3 p = go.transform.localPosition;
        Assert.NotEqual(new Vector3(10f, 20f, 0f), p);
        // Within the 5 amount of the start x of 10.
        Assert.InRange(p.x, 5f, 15f);
        Frames(0.5f);
        Assert.Equal(new Vector3(10f, 20f, 0f), go.transform.localPosition);
        Assert.Null(go.GetComponent<ShakeOnceFunction>());
        Assert.Null(go.GetComponent<iTween>());
    }

    [Fact]
    public void TweensStartedFromLuaMoveTheirValuesWithTheirEaseAndCallLuaWhenDone()
    {
        OpenWindow();
        Lua(@"local E = UTweenEaseType.QuadraticIn
            UIControlWrap.BindBehavour(wnd, title, 'UIButton')
            UITweenWrap.AddX(wnd, ok, 1, 100, E, done('x'))
            UITweenWrap.AddY(wnd, ok, 0.5, 0.5, 0, 10, E, done('y'))
            UITweenWrap.AddSAll(wnd, ok, 1, 0, 1, 3, E, done('s'))
            UITweenWrap.AddRZ(wnd, ok, 1, 0, 0, 40, E, done('r'))
            UITweenWrap.AddA(wnd, ok, 1, 0, 1, 0, E, done('a'))
            UITweenWrap.AddC(wnd, ok, 1, {x = 0, y = 0, z = 1}, E, done('c'))
            UITweenWrap.AddWH(wnd, ok, 1, {x = 200, y = 20}, E, done('wh'))
            UITweenWrap.AddFillAmount(wnd, ok, 1, 0, E, done('fill'))
            UITweenWrap.AddValueF(wnd, title, 1, 0, 0, 8, E, done('valueF'))
            UITweenWrap.AddPanelOffsetY(wnd, 0, 1, 0, 0, 40, E, done('clip'))
            UITweenWrap.UpdateValue(wnd, title, 1, 0, 10, 20, E, function(v) value = v end, done('update'))");
        GameObject ok = windows.Control("ok");
        UISprite sprite = ok.GetComponent<UISprite>();
        PlayerLoop.Step(0.25f);
        // Half of the 1 s tweens with QuadraticIn is 0.5² = 0.25 of each range: x 100 × 0.25 = 25,
        // scale 1 + 2 × 0.25 = 1.5, rotation 10, alpha 0.75, size from 100×100 to 125×80, value 10
        // + 10 × 0.25 = 12.5.
        PlayerLoop.Step(0.25f);
        Assert.Equal(new Vector3(25f, 0f, 0f), ok.transform.localPosition);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), ok.transform.localScale);
        Assert.Equal(10f, ok.transform.localEulerAngles.z, 3);
        Assert.Equal(new Color(0.75f, 0.75f, 1f, 0.75f), sprite.color);
        Assert.Equal(new[] { 125, 80 }, new[] { sprite.width, sprite.height });
        Assert.Equal(0.75f, sprite.fillAmount);
        Assert.Equal(2f, windows.Control("title").GetComponent<UIButton>().valueF);
        Assert.Equal(10f, windows.Control("wnd").GetComponent<UIPanel>().clipOffset.y);
        Assert.Equal(12.5, Lua("return value"));
        Assert.Equal("", Log());
        PlayerLoop.Step(0.25f);
        // The y tween has not moved at 0.5 s and at 0.75 s is a quarter in: 10 × 0.5² = 2.5.
        Assert.Equal(2.5f, ok.transform.localPosition.y, 3);
        PlayerLoop.Step(0.25f);
        Assert.Equal(new Vector3(100f, 10f, 0f), ok.transform.localPosition);
        Assert.Equal(new Color(0f, 0f, 1f, 0f), sprite.color);
        Assert.Equal(20.0, Lua("return value"));
        // Sorted, as the order the callbacks fire in is not checked.
        Assert.Equal("a,c,clip,fill,r,s,update,valueF,wh,x,y", Lua("table.sort(log) return table.concat(log, ',')"));
    }

    [Fact]
    public void StopAnimStopsEachKindOfEffectAndTween()
    {
        OpenWindow();
        Lua(@"ticks, E = 0, UTweenEaseType.LinearNone
            UITweenWrap.BlinkLabel(wnd, title, 'Hi', 0.1)
            UITweenWrap.BlinkSprite(wnd, ok, 0.1)
            UITweenWrap.ShakeOnce(wnd, ok)
            UITweenWrap.ShakeUpDown(wnd, ok)
            UITweenWrap.StartCallBackPerInterval(wnd, ok, function() ticks = ticks + 1 end, 0.1)
            UITweenWrap.AddA(wnd, ok, 1, 0, E, done('a'))
            UITweenWrap.AddC(wnd, ok, 1, {x = 0, y = 0, z = 0}, E, done('c'))
            UITweenWrap.AddX(wnd, ok, 1, 100, E, done('x'))
            UITweenWrap.AddFillAmount(wnd, ok, 1, 0, E, done('fill'))
            UIControlWrap.BindBehavour(wnd, title, 'UIButton')
            UITweenWrap.AddValueF(wnd, title, 1, 8, E, done('valueF'))
            UITweenWrap.AddCA(wnd, title, 1, {x = 0, y = 0, z = 0, w = 0}, E, done('ca'))
            UILabelWrap.Anim_TweenLabelIntVal(wnd, title, '{0} pts', 1, 0, 0, 100, E, done('n'))");
        PlayerLoop.Step(0.25f);
        Lua(@"for _, kind in ipairs({ 'BlinkLabel', 'BlinkSprite', 'ShakeOnce', 'ShakeUpDown', 'CallBackInterval', 'UTweenA', 'UTweenC', 'UTweenX', 'UTweenFillAmount' }) do
                UITweenWrap.Stop(wnd, ok, UIAnimType[kind])
            end
            for _, kind in ipairs({ 'BlinkLabel', 'UTweenValF', 'UTweenCA', 'UTweenLabelIntValue' }) do
                UITweenWrap.Stop(wnd, title, UIAnimType[kind])
            end
");
        PlayerLoop.Step(0.25f);
        // Ticks taken one step after stopping; 2 s more must not change them.
        Lua("stopped = ticks");
        GameObject ok = windows.Control("ok");
        UILabel title = windows.Control("title").GetComponent<UILabel>();
        string text = title.text;
        Color color = ok.GetComponent<UISprite>().color;
        Color labelColor = title.color;
        Vector3 position = ok.transform.localPosition;
        for (int i = 0; i < 8; i++)
        {
            PlayerLoop.Step(0.25f);
        }
        Assert.Equal(text, title.text);
        Assert.Equal(color, ok.GetComponent<UISprite>().color);
        Assert.Equal(labelColor, title.color);
        Assert.Equal(position, ok.transform.localPosition);
        Assert.Null(ok.GetComponent<BlinkSpriteFunction>());
        Assert.Null(ok.GetComponent<ShakeUpDownFunction>());
        Assert.Null(ok.GetComponent<ShakeOnceFunction>());
        Assert.Equal(Lua("return stopped"), Lua("return ticks"));
        Assert.Equal("", Log());
    }

    [Fact]
    public void LabelsAndSpritesBlinkAtTheirIntervalAndAlphaLoopsFollowASine()
    {
        OpenWindow();
        Lua(@"UITweenWrap.BlinkLabel(wnd, title, 'Hi', 0.5)
            UITweenWrap.BlinkSprite(wnd, ok, 0.5)
            UITweenWrap.AlphaLoop(wnd, title, 2, 0, 1)");
        UILabel title = windows.Control("title").GetComponent<UILabel>();
        UISprite sprite = windows.Control("ok").GetComponent<UISprite>();
        Assert.Equal("", title.text);
        PlayerLoop.Step(0.25f);
        // Alpha loop value at 0.25 s: (sin 0.5 + 1) / 2.
        Assert.Equal((Mathf.Sin(0.5f) + 1f) / 2f, title.alpha, 3);
        // With a 0.5 s interval the label is empty and the sprite shown until 0.5 s, then they
        // swap, and at 1 s swap back.
        Assert.Equal(new[] { "", "1" }, new[] { title.text, sprite.alpha.ToString() });
        PlayerLoop.Step(0.25f);
        Assert.Equal(new[] { "Hi", "0" }, new[] { title.text, sprite.alpha.ToString() });
        PlayerLoop.Step(0.5f);
        Assert.Equal(new[] { "", "1" }, new[] { title.text, sprite.alpha.ToString() });
    }

    [Fact]
    public void LuaCallbacksComeOnceAfterTheirTimeAtEachIntervalAndEachFrame()
    {
        OpenWindow();
        Lua(@"updates, lates, fixeds, ticks = 0, 0, 0, 0
            UITweenWrap.StartCallBackOnce(wnd, ok, done('once'), 0.5)
            UITweenWrap.StartCallBackPerInterval(wnd, title, function() ticks = ticks + 1 end, 0.25)
            UIControlWrap.SetFunction_Update(wnd, ok, function() updates = updates + 1 end)
            UIControlWrap.SetFunction_LateUpdate(wnd, ok, function() lates = lates + 1 end)
            UIControlWrap.SetFunction_FixedUpdate(wnd, ok, function() fixeds = fixeds + 1 end)");
        PlayerLoop.Step(0.25f);
        PlayerLoop.Step(0.2f);
        Assert.Equal("", Log());
        PlayerLoop.Step(0.05f);
        Assert.Equal("once", Log());
        PlayerLoop.Step(0.5f);
        Assert.Equal("once", Log());
        // Four steps over 1 s give 4 Update and 4 LateUpdate calls; 1 s at Unity's 0.02 s fixed
        // step gives 50 FixedUpdates.
        Assert.Equal(new object[] { 3.0, 4.0, 4.0, 50.0 }, Lua("return ticks, updates, lates, fixeds"));
        // CallBackOnce removes itself after firing.
        Assert.Null(windows.Control("ok").GetComponent<CallBackOnce>());
    }

    [Fact]
    public void ABoundControlFollowsItsTargetWithItsOffsetUntilCleared()
    {
        OpenWindow();
        Lua(@"UIControlWrap.SetPositionScalar(wnd, ok, 30, 40, 0)
            UIControlWrap.SetScaleScalar(wnd, ok, 2, 2, 1)
            UITweenWrap.AddTransformBinder(wnd, title, ok, {x = 5, y = -5, z = 0})");
        PlayerLoop.Step();
        GameObject title = windows.Control("title");
        // Target (30,40) plus offset (5,-5); the scale is copied from the target.
        Assert.Equal(new Vector3(35f, 35f, 0f), title.transform.localPosition);
        Assert.Equal(new Vector3(2f, 2f, 1f), title.transform.localScale);
        Lua("UITweenWrap.ClearTransformBinder(wnd, title)");
        PlayerLoop.Step();
        Lua("UIControlWrap.SetPositionScalar(wnd, ok, 0, 0, 0)");
        PlayerLoop.Step();
        // Once cleared, the title keeps its last place when the target moves.
        Assert.Equal(new Vector3(35f, 35f, 0f), title.transform.localPosition);
    }

    [Fact]
    public void ATypewriterCaptionWritesItsTextLetterByLetterToLua()
    {
        OpenWindow();
        UILabel label = windows.Control("title").GetComponent<UILabel>();
        label.width = 1000;
        Lua(@"caption = UILabelWrap.AddLabelEffectOneByOne(wnd, title)
            caption:Initialize('Hey', done('start'), function(text) table.insert(log, text) end, done('end'), 0.1)");
        Assert.Equal(true, Lua("return caption:IsCaptioning()"));
        for (int i = 0; i < 3; i++)
        {
            PlayerLoop.Step(0.1f);
        }
        // The first entry is the empty text written before start.
        Assert.Equal(",start,H,He,Hey,end", Log());
        Assert.Equal(false, Lua("return caption:IsCaptioning()"));
        Lua("log = {} caption:Initialize('Bye', done('start'), done('update'), done('end'), 0.1) caption:ShowAll()");
        Assert.Equal("Bye", label.text);
        Lua("caption:ClearText()");
        Assert.Equal("", label.text);
    }

    [Fact]
    public void ACaptionTooLongForItsLabelStillWritesItsOwnText()
    {
        OpenWindow();
        UILabel label = windows.Control("title").GetComponent<UILabel>();
        label.width = 40;
        label.height = label.fontSize;
        Lua(@"caption = UILabelWrap.AddLabelEffectOneByOne(wnd, title)
            caption:Initialize('Hey there', done('start'), done('update'), done('end'), 0.1)
            caption:ShowAll()");
        Assert.Equal("Hey there", label.text);
    }

    [Fact]
    public void ItweenMovesControlsFromLuaAndPutsThemOffScreen()
    {
        OpenWindow();
        Lua(@"UITweenWrap.MoveTo(wnd, ok, {x = 100, y = 0, z = 0}, 1, iTween.EaseType.linear, done('one'))
            UITweenWrap.MoveAllTo(wnd, { ok, title }, {x = 0, y = 50, z = 0}, 1, iTween.EaseType.linear, done('all'))");
        Assert.Equal("", Log());
        GameObject title = windows.Control("title");
        PlayerLoop.Step(0.5f);
        // Linear, halfway through 1 s: 50 × 0.5 = 25.
        Assert.Equal(25f, title.transform.localPosition.y, 3);
        PlayerLoop.Step(0.5f);
        Assert.Equal(new Vector3(0f, 50f, 0f), windows.Control("ok").transform.localPosition);
        // ok ends where MoveAllTo sends it, and only 'all' is logged.
        Assert.Equal("all", Log());
        var offScreen = (LuaTable)Lua("UITweenWrap.MoveToOffScreenPortraitLeft(wnd, title) return UITweenWrap.OffScreenPosition()");
        // Off to the left: the x of OffScreenPosition negated; its y is the UI root's active
        // height.
        Assert.Equal(-Convert.ToDouble(offScreen["x"]), (double)title.transform.localPosition.x, 3);
        Assert.Equal(AppMain.Instance.UIRoot.activeHeight, Convert.ToInt32(offScreen["y"]));
    }

    [Fact]
    public void MathWrapAndTaskChainAnswerLua()
    {
        OpenWindow();
        Assert.Equal(new object[] { 3.0, 1.0, 8.0, "900150983cd24fb0d6963f7d28e17f72" },
            Lua("return MathWrap.IntegerDivide(7.2, 2), MathWrap.IntegerRemainder(7, 2), MathWrap.RoundToInteger(7.6), MathWrap.Md5('abc')"));
        Lua(@"chain = TaskChain.CreateTaskChain()
            chain:Add(done('a'), 0.5)
            chain:Add(done('b'), 0)
            TaskChain.DoTasks(chain)");
        // 'a' runs at once; its 0.5 is the wait before 'b' runs.
        Assert.Equal("a", Log());
        PlayerLoop.Step(0.25f);
        Assert.Equal("a", Log());
        PlayerLoop.Step(0.25f);
        Assert.Equal("a,b", Log());
    }

    [Fact]
    public void RigidBody2DReadsAndSetsVelocityAndGravityFromLua()
    {
        OpenWindow();
        var velocity = (LuaTable)Lua(@"RigidBody2D.SetGravityScale(wnd, ok, 0.5)
            RigidBody2D.SetVelocity(wnd, ok, {x = 3, y = 4})
            return RigidBody2D.GetVelocity(wnd, ok)");
        Assert.Equal(new object[] { 3.0, 4.0 }, new[] { velocity["x"], velocity["y"] });
        Assert.Equal(0.5, Lua("return RigidBody2D.GetGravityScale(wnd, ok)"));
        Assert.Equal(0.5f, windows.Control("ok").GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void SlideInComesFromItsSideIntoPlaceThenCallsBackAndOutGoesBackThatWay()
    {
        GameObject panel = Instantiate(@"{ ""name"": ""Panel"", ""components"": [ { ""type"": ""SlideInFunction"" } ] }");
        Assert.False(panel.activeSelf);
        panel.transform.localPosition = new Vector3(10f, 20f, 0f);
        bool came = false;
        panel.GetComponent<SlideInFunction>().In(SlideInFunction.TweenType.SlideInFromLeft, () => came = true);
        PlayerLoop.Step(0.15f);
        // From (-700, 0) to (10, 20) in 0.3 s; at 0.15 s it is halfway: (-345, 10).
        Assert.Equal(new Vector3(-345f, 10f, 0f), panel.transform.localPosition);
        Assert.False(came);
        PlayerLoop.Step(0.15f);
        // An extra step lets the end and the callback land.
        PlayerLoop.Step(0.05f);
        Assert.Equal(new Vector3(10f, 20f, 0f), panel.transform.localPosition);
        Assert.True(came);
        bool gone = false;
        panel.GetComponent<SlideInFunction>().Out(() => gone = true);
        PlayerLoop.Step(0.3f);
        PlayerLoop.Step(0.05f);
        // Out goes back to (-700, 0).
        Assert.Equal(new Vector3(-700f, 0f, 0f), panel.transform.localPosition);
        Assert.True(gone);
        GameObject top = Instantiate(@"{ ""name"": ""Top"", ""components"": [ { ""type"": ""SlideInFunction"" } ] }");
        top.GetComponent<SlideInFunction>().In(SlideInFunction.TweenType.SlideInFromTop, null);
        PlayerLoop.Step(0.15f);
        // Never placed, so from (0, 700) to (0, 0); halfway is (0, 350).
        Assert.Equal(new Vector3(0f, 350f, 0f), top.transform.localPosition);
    }

    [Fact]
    public void SlideInAfterOutComesBackIntoPlace()
    {
        GameObject panel = Instantiate(@"{ ""name"": ""Panel"", ""components"": [ { ""type"": ""SlideInFunction"" } ] }");
        panel.transform.localPosition = new Vector3(10f, 20f, 0f);
        SlideInFunction slide = panel.GetComponent<SlideInFunction>();
        slide.In(SlideInFunction.TweenType.SlideInFromLeft, null);
        Frames(0.35f);
        slide.Out(null);
        Frames(0.35f);
        Assert.Equal(new Vector3(-700f, 0f, 0f), panel.transform.localPosition);
        bool came = false;
        slide.In(SlideInFunction.TweenType.SlideInFromRight, () => came = true);
        PlayerLoop.Step(0.15f);
        // From the right: halfway from (700, 0) to (10, 20) is (355, 10).
        Assert.Equal(new Vector3(355f, 10f, 0f), panel.transform.localPosition);
        Frames(0.2f);
        Assert.Equal(new Vector3(10f, 20f, 0f), panel.transform.localPosition);
        Assert.True(came);
    }

    [Fact]
    public void AShakeUpDownPlacedInAPrefabBobsDownAndUpForever()
    {
        GameObject bob = Instantiate(@"{ ""name"": ""Bob"", ""components"": [ { ""type"": ""ShakeUpDownFunction"", ""Distance"": 10, ""UpTime"": 0.5, ""DownTime"": 0.5 } ] }");
        float[] ys = new float[5];
        for (int i = 0; i < ys.Length; i++)
        {
            PlayerLoop.Step(0.25f);
            ys[i] = bob.transform.localPosition.y;
        }
        // Down 10 over 0.5 s, then up over 0.5 s: -5, -10, -5, 0, -5 at quarter seconds.
        Assert.Equal(new[] { -5f, -10f, -5f, 0f, -5f }, ys);
    }

    [Fact]
    public void ACloudDriftsWaitsOffScreenAndComesBackToItsStart()
    {
        GameObject cloud = Instantiate(@"{ ""name"": ""Cloud"", ""components"": [ { ""type"": ""CloudAnimationFunction"", ""movingRule"": ""Small"" } ] }");
        cloud.transform.localPosition = new Vector3(600f, 0f, 0f);
        for (int i = 0; i < 31; i++)
        {
            PlayerLoop.Step(1f);
        }
        // After 31 s the cloud is 65 right and 52 down from where it was placed.
        Assert.Equal(new Vector3(665f, -52f, 0f), cloud.transform.localPosition);
        for (int i = 0; i < 30; i++)
        {
            PlayerLoop.Step(1f);
        }
        Assert.Equal(new Vector3(730f, -104f, 0f), cloud.transform.localPosition);
        for (int i = 0; i < 89; i++)
        {
            PlayerLoop.Step(1f);
        }
        // After 61 s it stops at +130,-104 and waits until the 150th second.
        Assert.Equal(new Vector3(730f, -104f, 0f), cloud.transform.localPosition);
        PlayerLoop.Step(1f);
        // Then it jumps to (250, 400).
        Assert.Equal(new Vector3(250f, 400f, 0f), cloud.transform.localPosition);
    }

    [Fact]
    public void ARoadIconPulsesItsScaleAndAlphaOutQuickAndBackSlowly()
    {
        GameObject icon = Instantiate(@"{ ""name"": ""Road"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""RoadIconEffectFunction"" } ] }");
        UISprite sprite = icon.GetComponent<UISprite>();
        PlayerLoop.Step(0f);
        PlayerLoop.Step(0.15f);
        Assert.Equal(new[] { 1.0375f, 0.9925f }, new[] { icon.transform.localScale.x, sprite.alpha }, new FloatClose());
        PlayerLoop.Step(0.15f);
        PlayerLoop.Step(0.075f);
        Assert.Equal(new[] { 1.046875f, 0.990625f }, new[] { icon.transform.localScale.y, sprite.alpha }, new FloatClose());
    }

    class FloatClose : System.Collections.Generic.IEqualityComparer<float>
    {
        public bool Equals(float a, float b)
        {
            // Within 0.0001.
            return Math.Abs(a - b) < 0.0001f;
        }

        public int GetHashCode(float f)
        {
            // All hashes equal, so any two floats are compared with Equals.
            return 0;
        }
    }

    [Fact]
    public void FadeOutFadesASpriteThenGoesAndCallsBack()
    {
        GameObject faded = Instantiate(@"{ ""name"": ""Faded"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""FadeOutFunction"" } ] }");
        UISprite sprite = faded.GetComponent<UISprite>();
        GameObject called = null;
        faded.GetComponent<FadeOutFunction>().Begin(0.5f, g => called = g);
        PlayerLoop.Step(0.25f);
        // Midway through the 0.5 s fade, the alpha is strictly between full and none.
        Assert.InRange(sprite.alpha, 0.01f, 0.99f);
        PlayerLoop.Step(0.25f);
        PlayerLoop.Step(0.05f);
        Assert.Equal(0f, sprite.alpha);
        Assert.Same(faded, called);
        Assert.Null(faded.GetComponent<FadeOutFunction>());
    }

    [Fact]
    public void ViewSelectShowsItsSelectedMarkOnlyWhileSelected()
    {
        GameObject item = Instantiate(@"{ ""name"": ""Item"", ""components"": [ { ""type"": ""ViewSelectFunction"", ""selectedGo"": { ""ref"": ""Mark"" } } ],
            ""children"": [ { ""name"": ""Mark"" } ] }");
        ViewSelectFunction select = item.GetComponent<ViewSelectFunction>();
        GameObject mark = item.transform.Find("Mark").gameObject;
        PlayerLoop.Step();
        Assert.False(mark.activeSelf);
        select.SwitchSelected();
        Assert.True(mark.activeSelf && select.IsSelected);
        select.ChangeSelected(false);
        Assert.False(mark.activeSelf || select.IsSelected);
    }

    [Fact]
    public void SlidersAndScrollBarsPlayTheirSoundsThroughAudioManager()
    {
        OpenWindow();
        AssetsTests.Bundle(Path.Combine(Application.streamingAssetsPath, "unity", "sound", "ui.unity3d"),
            ("Assets/LiveData/sound/ui/se_slider.mp3", new byte[44]), ("Assets/LiveData/sound/ui/se_scroll.mp3", new byte[44]));
        AssetReference sounds = null;
        AssetManager.AsyncLoadAssetBundle("sound/ui", r => sounds = r);
        // Up to 500 steps with 2 ms sleeps give the async load time to finish.
        for (int i = 0; i < 500 && sounds == null; i++)
        {
            PlayerLoop.Step();
            System.Threading.Thread.Sleep(2);
        }
        foreach (string name in new[] { "se_slider", "se_scroll" })
        {
            ((AudioClip)sounds.LoadFromAssetBundle(name, AssetResourceType.Audio)).length = 0.2f;
        }
        AudioManager.SetUIAssetBundle(sounds);
        GameObject bars = Instantiate(@"{ ""name"": ""Bars"", ""children"": [
            { ""name"": ""Slider"", ""components"": [ { ""type"": ""UISlider"", ""mValue"": 0 }, { ""type"": ""SliderSoundFunction"" } ] },
            { ""name"": ""Voice"", ""components"": [ { ""type"": ""UISlider"", ""mValue"": 0 }, { ""type"": ""SliderVoiceFunction"", ""SoundName"": ""se_slider"" } ] },
            { ""name"": ""Scroll"", ""components"": [ { ""type"": ""UIScrollBar"", ""mValue"": 0, ""mSize"": 0.5 }, { ""type"": ""ScrollbarSoundFunction"", ""SoundName"": ""se_scroll"" } ] } ] }");
        UISlider slider = bars.transform.Find("Slider").GetComponent<UISlider>();
        UIScrollBar scroll = bars.transform.Find("Scroll").GetComponent<UIScrollBar>();
        PlayerLoop.Step();
        slider.value = 0.04f;
        PlayerLoop.Step();
        // Moving from 0 to 0.04 plays nothing; 0.06 plays the slider sound.
        Assert.False(AudioManager.Instance.IsPlaying(AudioLayerType.SE, "se_slider"));
        slider.value = 0.06f;
        PlayerLoop.Step();
        Assert.True(AudioManager.Instance.IsPlaying(AudioLayerType.SE, "se_slider"));
        // Past the 0.2 s clip, so the slider sound has ended.
        PlayerLoop.Step(0.5f);
        bars.transform.Find("Voice").GetComponent<SliderVoiceFunction>().Prepared = true;
        bars.transform.Find("Voice").GetComponent<UISlider>().value = 0.3f;
        PlayerLoop.Step();
        Assert.True(AudioManager.Instance.IsPlaying(AudioLayerType.SE, "se_slider"));
        // The scroll sound goes by real time, hence sleeps, not steps: 110 ms on it stays quiet, a
        // second later it plays.
        System.Threading.Thread.Sleep(110);
        scroll.value = 0.1f;
        PlayerLoop.Step();
        Assert.False(AudioManager.Instance.IsPlaying(AudioLayerType.SE, "se_scroll"));
        System.Threading.Thread.Sleep(1000);
        scroll.value = 0.2f;
        PlayerLoop.Step();
        Assert.True(AudioManager.Instance.IsPlaying(AudioLayerType.SE, "se_scroll"));
    }

    [Fact]
    public void TheTweenBindersLetLuaStartDelaySkipAndReadTweens()
    {
        OpenWindow();
        GameObject ok = windows.Control("ok");
        object[] read = (object[])((LuaFunction)Lua(@"return function(go)
                tween = GameKit.TweenA.Add(go, 1, 0)
                tween:From(0.5)
                tween.DelayTime = 0.5
                local c = GameKit.TweenC.Add(go, 1, 0, 0, 0)
                c:Skip()
                return tween.value, tween.from, tween.to, tween.Duration, c.IsComplete
            end")).call(ok);
        // From(0.5) sets value and from to 0.5; the skipped TweenC is complete at once.
        Assert.Equal(new object[] { 0.5, 0.5, 0.0, 1.0, true }, read);
        PlayerLoop.Step(0.75f);
        // A 0.5 s delay, then 0.25 s of 1 s: 0.5 - 0.5 × 0.25 = 0.375; the color is black from the
        // skipped TweenC.
        Assert.Equal(new object[] { 0.25, 0.375, false }, Lua("return tween.Position, tween.value, tween.IsComplete"));
        Assert.Equal(new Color(0f, 0f, 0f, 0.375f), ok.GetComponent<UISprite>().color);
    }

    [Fact]
    public void SkipAllEndsEveryTweenOfAControlAtOnce()
    {
        OpenWindow();
        Lua(@"UITweenWrap.AddX(wnd, ok, 2, 100, UTweenEaseType.SineInOut, done('x'))
            UITweenWrap.AddSAll2(wnd, ok, 2, 3, UTweenEaseType.BounceOut, done('s'))
            UITweenWrap.AddNull(wnd, ok, 2, done('null'))
            UITweenWrap.SkipAll(wnd, ok)");
        GameObject ok = windows.Control("ok");
        // SkipAll puts every tween at its end and calls their callbacks in the order they were
        // added.
        Assert.Equal(new Vector3(100f, 0f, 0f), ok.transform.localPosition);
        Assert.Equal(new Vector3(3f, 3f, 1f), ok.transform.localScale);
        Assert.Equal("x,s,null", Log());
    }

    [Fact]
    public void ADroppedItemAsksTheLuaOfTheSurfaceUnderItWhetherItIsTaken()
    {
        OpenWindow();
        GameObject ok = windows.Control("ok");
        ok.AddComponent<EX_DragDropItem>().DataKey = "apple";
        Lua(@"Bin = { SetGameObject = function() end, SetBehaviour = function() end }
            function Bin:OnDragDropEnd(go, key) table.insert(log, go.name .. ' ' .. key .. ' ' .. go.transform.localPosition.x) return false end
            UIControlWrap.SetPositionScalar(wnd, title, -200, 0, 0)
            UIControlWrap.BindLuaBehavour(wnd, title, Bin, 'Bin')");
        windows.Control("title").AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 0f);
        ok.transform.parent.gameObject.AddComponent<UIGrid>();
        // A drag 200 px to the left, from the button onto the title's collider at x -200.
        WindowsTests.Drag(640f, 360f, 440f, 360f);
        Assert.Equal("BtnOK apple -200", Log());
        Assert.Equal("Buttons", ok.transform.parent.name);
        // Lua returned false, so the grid puts the item back at 0 under its old parent.
        Assert.Equal(0f, ok.transform.localPosition.x, 3);
    }
}
