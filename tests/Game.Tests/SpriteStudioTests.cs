/*
 * Plays SpriteStudio animations inside an NGUI window through the SSUIWidgetWrap Lua calls. The
 * tests check single plays, loops, lists, label ranges, pause and rate, user-data tags, material
 * swaps, bone lookup, and a widget that plays from its own prefab. Each test gets a fresh
 * instance: the constructor writes the bundle, opens the window through WindowsTests and makes the
 * control, and Dispose releases the bundle before the window helper goes. Frame counts follow the
 * animation lengths: attack is 5 frames (0.5 s), idle 10, and the range from 'mid' to the end 6.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// SpriteStudio animations in NGUI windows, driven from Lua on the prefab of a bundle "ss/testss".
// Each frame of the tests lasts 0.1 s: one frame of the animations, which run at 10 frames a second.
public class SpriteStudioTests : IDisposable
{
    // "idle": frames 0-9 with the label "mid" at 4; "attack": frames 0-4 with the user data "hit\nshake" at frame 2.
    const string SSPrefab = @"{ ""name"": ""TestSS"", ""components"": [ { ""type"": ""Script_SpriteStudio_PartsRoot"", ""AnimationNo"": 1, ""TimesPlay"": 1,
            ""TableMaterial"": [ { ""name"": ""body_mat"", ""mainTexture"": { ""asset"": ""body"" } }, { ""name"": ""head_mat"" } ],
            ""SpriteStudioDataReferenced"": {
                ""ListInformationAnimation"": [
                    { ""Name"": ""idle"", ""FrameEnd"": 9, ""FramePerSecond"": 10, ""Labels"": [ { ""Name"": ""mid"", ""Frame"": 4 } ] },
                    { ""Name"": ""attack"", ""FrameEnd"": 4, ""FramePerSecond"": 10 } ],
                ""ListDataNode"": [ { ""Name"": ""TestSS"", ""UserData"": [ { ""AnimationNo"": 1, ""Frame"": 2, ""Value"": { ""Text"": ""hit\nshake"" } } ] } ] } } ],
        ""children"": [ { ""name"": ""body"", ""children"": [ { ""name"": ""arm"" } ] }, { ""name"": ""head"" } ] }";

    // A window whose control plays the animation object of the bundle by itself.
    const string SSWindow = @"{ ""name"": ""SSWindow"", ""components"": [ { ""type"": ""UIPanel"" } ],
        ""children"": [ { ""name"": ""Chara"", ""components"": [ { ""type"": ""SSUIWidget"", ""ResSS"": { ""asset"": ""TestSS"" } } ] } ] }";

    readonly WindowsTests windows = new WindowsTests();

    // The test window open with an SSUIWidget control "ss" just made by Lua (not started yet), and the bundle's reference in Lua's "ref".
    public SpriteStudioTests()
    {
        AssetsTests.Bundle(Path.Combine(Application.streamingAssetsPath, "unity", "ss", "testss.unity3d"),
            AssetsTests.Entry("ss/testss", "TestSS.prefab", SSPrefab), AssetsTests.Entry("ss/testss", "SSWindow.prefab", SSWindow),
            Png("body"), Png("body2"), Png("body3"));
        windows.OpenWindow();
        // ManualGrab keeps the bundle loaded for the whole test; the UnGrab in Dispose is its
        // pair.
        Lua("AssetManager.AsyncLoadAssetBundle('ss/testss', function(r) r:ManualGrab() ref = r end)");
        Until("return ref ~= nil");
        Lua("ss = SSUIWidgetWrap.CreateAsChild(wnd, 0, 'SS')");
    }

    public void Dispose()
    {
        Lua("ref:UnGrab()");
        windows.Dispose();
    }

    static (string, byte[]) Png(string name)
    {
        // body2 and body3 are the names the texture swap asks for later.
        byte[] png = new byte[24];
        png[19] = 8;
        png[23] = 8;
        return ("Assets/LiveData/ss/testss/" + name + ".png", png);
    }

    object Lua(string code)
    {
        return windows.Lua(code);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Step(0.1f);
        }
    }

    // Frames (and time for the bundle's read) until the Lua condition holds.
    void Until(string condition)
    {
        // At most 1000 frames, or 100 s of game time; the assert after the loop makes a timeout
        // fail.
        for (int i = 0; i < 1000 && !(bool)Lua(condition); i++)
        {
            PlayerLoop.Step(0.1f);
            Thread.Sleep(1);
        }
        Assert.True((bool)Lua(condition));
    }

    SSUIWidget Widget()
    {
        // Lua holds the control as a window handle number, a double, so it is converted before
        // GameWindow resolves it.
        return GameWindow.GetObject(Convert.ToInt32(Lua("return ss"))).GetComponent<SSUIWidget>();
    }

    [Fact]
    public void AnAsyncLoadedAnimationPlaysOnceThenCallsLua()
    {
        Lua(@"log = {}
            SSUIWidgetWrap.AsyncLoadAndSetSS(wnd, ss, 'ss/testss', 'TestSS', function()
                table.insert(log, 'ready')
                SSUIWidgetWrap.PlayOnce(wnd, ss, 'attack', function(interrupted) table.insert(log, 'end ' .. tostring(interrupted)) end)
            end)");
        Until("return log[1] == 'ready'");
        // attack still plays after 4 steps and ends on the 5th, whose end callback reports it was
        // not interrupted.
        Frames(4);
        Assert.Equal(true, Lua("return SSUIWidgetWrap.IsPlaying(wnd, ss)"));
        Frames(1);
        Assert.Equal("ready,end false", Lua("return table.concat(log, ',')"));
        Assert.Equal(false, Lua("return SSUIWidgetWrap.IsPlaying(wnd, ss)"));
        SSUIWidget widget = Widget();
        // The widget's draw call takes the view's base queue, and the second mesh draws one queue
        // above it.
        Assert.Equal(widget.drawCall.renderQueue, widget.DrawManagerView.OffsetDrawQueue);
        Assert.Equal(widget.DrawManagerView.OffsetDrawQueue + 1, widget.DrawManagerView.ArrayListMeshDraw[1].RenderQueue);

        // a range asked for while a bundle still loads (it arrives late) plays once it has loaded
        Lua(@"log = {}
            SSUIWidgetWrap.AsyncLoadAndSetSS(wnd, ss, 'ss/late', 'TestSS', nil)
            SSUIWidgetWrap.PlayOnceByLabel(wnd, ss, 'idle', function(interrupted) table.insert(log, tostring(interrupted)) end, 'mid', '')");
        // The bundle file is written only after the request, so the load ends late; the 6-frame
        // range from 'mid' (frame 4) to the end (frame 9) then plays within the 7 steps after it
        // starts.
        AssetsTests.Bundle(Path.Combine(Application.streamingAssetsPath, "unity", "ss", "late.unity3d"), AssetsTests.Entry("ss/late", "TestSS.prefab", SSPrefab));
        Until("return SSUIWidgetWrap.IsPlaying(wnd, ss)");
        Frames(7);
        Assert.Equal("false", Lua("return table.concat(log, ',')"));
    }

    [Fact]
    public void AnAssetReferenceLoopsUntilAnotherPlayInterruptsIt()
    {
        // 12 frames is past attack's 5, so only a loop can still be playing.
        Assert.Equal(true, Lua("return SSUIWidgetWrap.SetSSAndPlayLoop(wnd, ss, ref, 'TestSS', 'attack')"));
        Frames(12);
        Assert.Equal(true, Lua("return SSUIWidgetWrap.IsPlaying(wnd, ss)"));
        Lua(@"log = {}
            SSUIWidgetWrap.PlayOnce(wnd, ss, 'idle', function(interrupted) table.insert(log, tostring(interrupted)) end)
            SSUIWidgetWrap.PlayLoop(wnd, ss, 'attack')");
        // Starting another play interrupts the running one-shot, so its callback gets true.
        Assert.Equal("true", Lua("return table.concat(log, ',')"));
        Lua("SSUIWidgetWrap.Clear(wnd, ss)");
        Assert.Equal(false, Lua("return SSUIWidgetWrap.IsPlaying(wnd, ss)"));
    }

    [Fact]
    public void AListPlaysInTurnAndARangeRunsBetweenLabels()
    {
        Lua(@"log = {}
            SSUIWidgetWrap.SetSS(wnd, ss, ref, 'TestSS')
            SSUIWidgetWrap.PlayListOnce(wnd, ss, { 'attack', 'idle' }, function() table.insert(log, 'list') end)");
        // The list plays attack (5 frames) and then idle (10): no callback after 14 steps, the
        // list's single callback after 15.
        Frames(14);
        Assert.Equal("", Lua("return table.concat(log, ',')"));
        Frames(1);
        Assert.Equal("list", Lua("return table.concat(log, ',')"));
        Lua("SSUIWidgetWrap.PlayOnceByLabel(wnd, ss, 'idle', function() table.insert(log, 'range') end, 'mid', '')");
        // From 'mid' to the end of idle is frames 4-9, 6 frames, so it still plays after 5 steps
        // and is done after 6.
        Frames(5);
        Assert.Equal(true, Lua("return SSUIWidgetWrap.IsPlaying(wnd, ss)"));
        Frames(1);
        Assert.Equal("list,range", Lua("return table.concat(log, ',')"));
    }

    [Fact]
    public void PauseHoldsThePlayRestartGoesOnAndTheRateSetsItsSpeed()
    {
        Lua(@"log = {}
            SSUIWidgetWrap.SetRateTime(wnd, ss, 2)
            SSUIWidgetWrap.SetSSAndPlayOnce(wnd, ss, ref, 'TestSS', 'attack', function() table.insert(log, 'end') end)");
        // Rate 2 plays 2 animation frames per 0.1 s step, so attack's 5 need 2.5 steps: 1 step
        // gives 2 frames, the 10 paused steps add none, 1 more step gives 4 (not ended), and the
        // next ends it.
        Frames(1);
        Lua("SSUIWidgetWrap.Pause(wnd, ss)");
        Frames(10);
        Lua("SSUIWidgetWrap.Restart(wnd, ss)");
        Frames(1);
        Assert.Equal("", Lua("return table.concat(log, ',')"));
        Frames(1);
        Assert.Equal("end", Lua("return table.concat(log, ',')"));
        Assert.Equal(2.0, Lua("return SSUIWidgetWrap.GetRateTime(wnd, ss)"));
    }

    [Fact]
    public void UserDataTagsCallLuaAtTheirFrame()
    {
        Lua(@"log = {}
            SSUIWidgetWrap.SetSS(wnd, ss, ref, 'TestSS')
            SSUIWidgetWrap.RegisterTagCallback(wnd, ss, function(tag) table.insert(log, tag) end)
            SSUIWidgetWrap.PlayOnce(wnd, ss, 'attack', nil)");
        // The tag at frame 2 is reached on the second step, and its two-line text arrives as two
        // tags, one per line.
        Frames(1);
        Assert.Equal("", Lua("return table.concat(log, ',')"));
        Frames(1);
        Assert.Equal("hit,shake", Lua("return table.concat(log, ',')"));
        // After SetCallBack the replay adds only 'mapped': 'shake' picks its function, and neither
        // 'hit' nor the earlier tag function adds an entry.
        Lua(@"SSUIWidgetWrap.SetCallBack(wnd, ss, { shake = function() table.insert(log, 'mapped') end })
            SSUIWidgetWrap.PlayOnce(wnd, ss, 'attack', nil)");
        Frames(5);
        Assert.Equal("hit,shake,mapped", Lua("return table.concat(log, ',')"));
    }

    [Fact]
    public void TexturesAndShadersAreSwappedThroughTheMaterialPool()
    {
        Lua(@"SSUIWidgetWrap.SetSSAndPlayLoop(wnd, ss, ref, 'TestSS', 'idle')
            SSUIWidgetWrap.ReplaceTextures(wnd, ss, { { name = 'Body', assetRef = ref, texName = 'body2' } })");
        // 'Body' differs in case from the part 'body', and the swap still reaches it.
        Frames(1);
        Script_SpriteStudio_PartsRoot root = Widget().PartsRoot;
        var draws = Widget().DrawManagerView.ArrayListMeshDraw;
        // The new texture lands on the first mesh draw's material, while the second draw keeps the
        // prefab's head_mat.
        Assert.Equal("body2", draws[0].Material.mainTexture.name);
        Assert.Equal("head_mat", draws[1].Material.name);
        // This swap shows in the same draw list with no frame in between.
        Lua("SSUIWidgetWrap.ReplaceTextures(wnd, ss, { { name = 'body', assetRef = ref, texName = 'body3' } })");
        Assert.Equal("body3", draws[0].Material.mainTexture.name);
        Lua("SSUIWidgetWrap.ReplaceAllShaders(wnd, ss, 'Custom/Gray')");
        Assert.Equal("Custom/Gray", draws[0].Material.shader.name);
        // The shader also reaches the root's TableMaterial entry that has no texture.
        Assert.Equal("Custom/Gray", root.TableMaterial[1].shader.name);
    }

    [Fact]
    public void BonesAreReachedByNameAsWindowHandles()
    {
        Lua(@"SSUIWidgetWrap.SetSS(wnd, ss, ref, 'TestSS')
            bones = SSUIWidgetWrap.GetNameObjectMap(wnd, ss)
            root = SSUIWidgetWrap.GetSS(wnd, ss)");
        // The map gives each bone name a window handle; the instance root is listed under its
        // clone name with the same handle GetSS returns.
        Assert.Equal("arm", GameWindow.GetObject(Convert.ToInt32(Lua("return bones.arm"))).name);
        Assert.Equal(Lua("return root"), Lua("return bones['TestSS(Clone)']"));
    }

    [Fact]
    public void AWidgetWithItsAnimationInThePrefabPlaysItOnStart()
    {
        Lua("log = {} Win2 = { __OnNativeShow = function(self, h) log[1] = 'show' end } wnd2 = GameWindowWrap.AsyncShowWindow('ss/testss', 'SSWindow', Win2, false)");
        Until("return log[1] == 'show'");
        SSUIWidget widget = GameWindow.GetObject(Convert.ToInt32(Lua("return GameWindowWrap.GetControlByKey(wnd2, 'Chara')"))).GetComponent<SSUIWidget>();
        // The prefab's AnimationNo 1 and TimesPlay 1 pick attack once: it plays after one frame
        // and has ended 5 frames later.
        Frames(1);
        Assert.True(widget.IsPlaying());
        // The spawned animation's bones take the UI layer.
        Assert.Equal((int)SceneLayerID.UI, widget.PartsRoot.transform.Find("body/arm").gameObject.layer);
        Frames(5);
        Assert.False(widget.IsPlaying());
        // a list on the prefab's own animation object goes on after a step played once, and plays its range
        Lua(@"SSUIWidgetWrap.PlayListOnceByLabel(wnd2, GameWindowWrap.GetControlByKey(wnd2, 'Chara'), { 'attack', 'idle' },
            function() log[2] = 'list' end, { '', '', 'mid', '' })");
        // Labels come in start/end pairs per list entry: attack whole (5 frames), then idle from
        // 'mid' (6), 11 frames in all.
        Frames(10);
        Assert.Null(Lua("return log[2]"));
        Frames(1);
        Assert.Equal("list", Lua("return log[2]"));
        Frames(2); // the input block of the window's loading ends 0.6 s after it showed
    }
}
