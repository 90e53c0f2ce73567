/*
 * Tests Live2D avatars that Lua creates and drives. The constructor writes a model bundle and a
 * motion bundle into the app's streaming assets, has Lua build and load `avatar`, and steps the
 * player loop until the model and animator are both in place. Each test then calls Lua through the
 * shared WindowsTests instance, moves time forward with PlayerLoop.Step, and reads values from the
 * runtime model or from Lua. Dispose stops the voice, destroys every "__Live2D_" object and
 * disposes the window set-up, so each test starts from a fresh avatar.
 */
using System;
using System.IO;
using System.Text;
using live2d;
using SLua;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Live2D avatars driven from Lua in the booted app (WindowsTests' set-up: its window and camera), on a model
// bundle "live2d/hiyori" (the model, its texture and a voice) and a motion bundle "live2d/hiyori_motion" in the app's folder.
public class Live2DTests : IDisposable
{
    // A 1280x1280 canvas whose head and body are hit areas.
    const string Moc = @"# the model's text form
canvas 1280 1280
param PARAM_ANGLE_X -30 30 0
param PARAM_ANGLE_Y -30 30 0
param PARAM_EYE_BALL_X -1 1 0
param PARAM_MOUTH_OPEN_Y 0 1 0
param PARAM_ARM 0 1 0
param PARAM_BLINK 0 1 1
draw D_REF.HEAD 480 160 800 160 800 480 480 480
draw D_REF.BODY 400 480 880 480 880 1280 400 1280";

    /// <summary>
    /// Owns the booted app. All Lua calls and window openings go through it, and Dispose disposes
    /// it last, after the avatars are gone.
    /// </summary>
    readonly WindowsTests windows = new WindowsTests();

    // Lua makes `avatar` with its model (0.5 units a canvas width) and motions, and waits for both.
    public Live2DTests()
    {
        byte[] png = new byte[24];
        png[18] = 8;
        png[22] = 8;
        string dir = Path.Combine(Application.streamingAssetsPath, "unity", "live2d");
        // The model bundle holds the moc text, a texture under its asset path, and an empty
        // "hello.mp3" that the lip-sync test plays as the voice.
        AssetsTests.Bundle(Path.Combine(dir, "hiyori.unity3d"), AssetsTests.Entry("live2d/hiyori", "model.moc.bytes", Moc),
            ("Assets/LiveData/live2d/hiyori/model.2048/texture_00.png", png), AssetsTests.Entry("live2d/hiyori", "hello.mp3", ""));
        // Each motion is an fps header followed by one parameter's frame values. At 10 fps, one
        // 0.1 s step moves forward one frame.
        AssetsTests.Bundle(Path.Combine(dir, "hiyori_motion.unity3d"),
            AssetsTests.Entry("live2d/hiyori_motion", "idle.bytes", "# 10 frames a second\n$fps=10\nPARAM_ARM=0,0.5,1"),
            AssetsTests.Entry("live2d/hiyori_motion", "idle_exit.bytes", "$fps=10\nPARAM_ARM=0.2,0.2,0.2"),
            AssetsTests.Entry("live2d/hiyori_motion", "wave.bytes", "$fps=10\nPARAM_ARM=0.8,0.8,0.8,0.8"),
            AssetsTests.Entry("live2d/hiyori_motion", "blink.bytes", "$fps=10\nPARAM_BLINK=1,0,1,0,1"));
        Lua(@"avatar = Live2DAvatar()
            avatar:SetModelScaleAndPosition(0.5, 0, 0, 0)
            avatar:AsyncLoadModel('live2d/hiyori')
            AssetManager.AsyncLoadAssetBundle('live2d/hiyori_motion', function(motions) avatar:SetAnimator(Live2DService.LoadAnimator(motions)) end)");
        // Frames fails the test if the model (canvas width above zero) or the animator has not
        // arrived after 1000 steps.
        Frames(() => Avatar.GetCanvasWidth() > 0 && Avatar.Model.Animator != null);
    }

    public void Dispose()
    {
        AudioManager.StopByKey("voice");
        // Find is called again after every destroy because DestroyImmediate removes the object at
        // once, so the next Find returns the next match and the loop ends at null.
        for (GameObject go = GameObject.Find("__Live2D_"); go != null; go = GameObject.Find("__Live2D_"))
        {
            Object.DestroyImmediate(go);
        }
        windows.Dispose();
    }

    object Lua(string code)
    {
        return windows.Lua(code);
    }

    Live2DAvatar Avatar
    {
        // Reads the Lua global on each access, so a test that reassigns `avatar` still sees the
        // current one.
        get { return (Live2DAvatar)Lua("return avatar"); }
    }

    float Param(string id)
    {
        return Avatar.Model.RuntimeModel.getParamFloat(id);
    }

    // The parameters' values, to three decimals.
    void AssertParams(string ids, params float[] values)
    {
        // The values must be given in the same order as the space-separated ids. Rounding to three
        // decimals absorbs float drift.
        Assert.Equal(values, Array.ConvertAll(ids.Split(' '), id => (float)Math.Round(Param(id), 3)));
    }

    static void Frames(Func<bool> until)
    {
        // Each pass steps once and sleeps 1 ms so asynchronous bundle loads can finish. The last
        // assert fails the test if the condition never held.
        for (int i = 0; i < 1000 && !until(); i++)
        {
            PlayerLoop.Step();
            System.Threading.Thread.Sleep(1);
        }
        Assert.True(until());
    }

    static void Steps(int count, float seconds)
    {
        for (int i = 0; i < count; i++)
        {
            // Steps uses a fixed delta, so motion and move timings come out the same on every run.
            PlayerLoop.Step(seconds);
        }
    }

    [Fact]
    public void AnAvatarLoadsItsModelAndMotionsAndSitsWhereLuaPutsIt()
    {
        var got = (object[])Lua(@"avatar:SetPositionScalar(10, 20, 0)
            avatar:SetScale(2)
            return avatar:GetCanvasWidth(), avatar:GetCanvasHeight(), avatar:GetPositionX(), avatar:GetScale()");
        // Lua numbers come back as doubles, hence 1280.0 rather than 1280.
        Assert.Equal(new object[] { 1280.0, 1280.0, 10.0, 2.0 }, got);
        Assert.Equal(new Vector3(10f, 20f, 0f), Avatar.AvatarGameObject.transform.localPosition);
        Assert.Equal(new[] { "blink", "idle", "idle_exit", "wave" }, new System.Collections.Generic.SortedSet<string>(Avatar.Model.Animator.Motions.Keys));
        // Loading an animator again from the same bundle returns the instance that is already set.
        Assert.Same(Avatar.Model.Animator, Lua("return Live2DService.LoadAnimator(AssetManager.LoadAssetBundle('live2d/hiyori_motion'))"));

        // a model still loading (its bundle arrives late) is built neither over a newer one nor after a clear
        Lua(@"avatar:AsyncLoadModel('live2d/late') avatar:AsyncLoadModel('live2d/hiyori')
            other = Live2DAvatar() other:AsyncLoadModel('live2d/late2') other:Clear()");
        foreach (string late in new[] { "late", "late2" })
        {
            AssetsTests.Bundle(Path.Combine(Application.streamingAssetsPath, "unity", "live2d", late + ".unity3d"), AssetsTests.Entry("live2d/" + late, "model.moc.bytes", "canvas 640 640"));
        }
        Frames(() => AssetManager.LoadAssetBundle("live2d/late").isReady && AssetManager.LoadAssetBundle("live2d/late2").isReady);
        Assert.Equal(new object[] { 1280.0, null }, Lua("return avatar:GetCanvasWidth(), other.AvatarGameObject"));
    }

    [Fact]
    public void MotionsPlayByGroupOnTheMainAndSubLayersAndANewMainOneFollowsTheExitMotion()
    {
        // Idle plays on the main layer and blink on the sub layer. After 0.1 s, the arm is at idle
        // frame 1 (0.5) and blink is at frame 1 (0). After 0.6 s both motions have run past their
        // ends, holding their last values of 1, and nothing is playing.
        Lua("avatar:Motion('idle', 'blink')");
        PlayerLoop.Step(0.1f);
        AssertParams("PARAM_ARM PARAM_BLINK", 0.5f, 0f);
        Assert.Equal(true, Lua("return avatar:IsPlayingMotion()"));
        Steps(5, 0.1f);
        AssertParams("PARAM_ARM PARAM_BLINK", 1f, 1f);
        Assert.Equal(false, Lua("return avatar:IsPlayingMotion()"));

        // The first step after asking for wave shows 0.2, which is idle_exit's value. Three more
        // steps reach wave's 0.8, and wave's four frames are not yet over.
        Lua("avatar:Motion('wave')");
        PlayerLoop.Step(0.1f);
        AssertParams("PARAM_ARM", 0.2f);
        Steps(3, 0.1f);
        AssertParams("PARAM_ARM", 0.8f);
        Assert.Equal(true, Lua("return avatar:IsPlayingMotion()"));
    }

    [Fact]
    public void AHigherPriorityMotionIsNotInterruptedByALowerOne()
    {
        Live2DModel model = Avatar.Model;
        // A Normal main motion rejects an Idle one. The sub layer is judged on its own, so blink
        // is accepted. An unknown group fails even at Force. After 0.6 s blink has ended, so even
        // None priority starts it again.
        Assert.True(model.StartMotionByGroup(Live2DModel.MotionType.MainMotionType, "wave", Live2DModel.MotionPriorityType.Normal, false));
        Assert.False(model.StartMotionByGroup(Live2DModel.MotionType.MainMotionType, "idle", Live2DModel.MotionPriorityType.Idle, false));
        Assert.True(model.StartMotionByGroup(Live2DModel.MotionType.SubMotionType, "blink", Live2DModel.MotionPriorityType.Idle, false));
        Assert.False(model.StartMotionByGroup(Live2DModel.MotionType.MainMotionType, "nothing", Live2DModel.MotionPriorityType.Force, false));
        Steps(6, 0.1f);
        Assert.True(model.StartMotionByGroup(Live2DModel.MotionType.SubMotionType, "blink", Live2DModel.MotionPriorityType.None, false));
    }

    [Fact]
    public void TheMouthFollowsTheVoiceUnderTheLipSyncKeyWhileItPlays()
    {
        // With scale 0.5, the mouth opening equals the voice layer's volume × 0.5 while the keyed
        // sound plays, and it drops to 0 once the sound stops. With no key and AutoSpeak on, the
        // mouth still opens.
        Lua("avatar:SetLipSyncAudioKey('voice', false, 0.5)");
        AudioManager.PlayLoop("voice", AssetManager.LoadAssetBundle("live2d/hiyori"), "hello", AudioLayerType.Voice, true, 1f, 0f);
        PlayerLoop.Step();
        Assert.Equal(AudioManager.GetVolume(AudioLayerType.Voice) * 0.5f, Param("PARAM_MOUTH_OPEN_Y"), 3);
        AudioManager.StopByKey("voice");
        PlayerLoop.Step();
        Assert.Equal(0f, Param("PARAM_MOUTH_OPEN_Y"));
        Lua("avatar:SetLipSyncAudioKey(nil, false, 1) avatar:AutoSpeak(true)");
        PlayerLoop.Step(0.1f);
        Assert.True(Param("PARAM_MOUTH_OPEN_Y") > 0f);
    }

    [Fact]
    public void TheFaceTurnsStepByStepTowardADragPointLuaTakesFromTheWorld()
    {
        // The canvas point is mapped to −1..1 with y flipped: x = p.x / width × 2 − 1 and y = 1 −
        // p.y / height × 2.
        Lua(@"avatar:SetDragEnabled(true)
            local p = avatar:TransformToCanvasPosition(0.5, -0.25)
            avatar:SetDragManager(p.x / avatar:GetCanvasWidth() * 2 - 1, 1 - p.y / avatar:GetCanvasHeight() * 2)");
        // One 0.05 s step moves the drag only part of the way, to (0.2, −0.2). Ten more steps
        // bring angle X and the eye ball to the top of their ranges in Moc.
        PlayerLoop.Step(0.05f);
        var dragged = (object[])Lua("return avatar:GetDragManagerX(), avatar:GetDragManagerY()");
        Assert.Equal(new[] { 0.2, -0.2 }, Array.ConvertAll(dragged, v => Math.Round((double)v, 3)));
        Steps(10, 0.05f);
        AssertParams("PARAM_ANGLE_X PARAM_ANGLE_Y PARAM_EYE_BALL_X", 30f, -15f, 1f);
    }

    [Fact]
    public void ATapOnAHitAreaIsReportedOnceAndOnlyWhileHitAreasAreOn()
    {
        windows.OpenWindow();
        Lua("l2d = Live2DUIWidgetWrap.CreateAsChild(wnd, wnd, 'Live2D') Live2DUIWidgetWrap.AddAvatar(wnd, l2d, avatar) avatar:SetPositionScalar(0, 0, 0)");
        // lastTap turns the numeric tap into its HitAreaType key name by searching the table.
        Lua("function lastTap() local t = avatar:LastInputTap() for k, v in pairs(L2DHitArea.HitAreaType) do if v == t then return k end end end");
        Func<float, float, object> tap = (x, y) =>
        {
            WindowsTests.Mouse(x, y, true);
            WindowsTests.Mouse(x, y, false);
            return Lua("return lastTap()");
        };
        Assert.Equal("None", tap(640f, 450f));
        Lua("avatar:SetHitAreaEnabled(true)");
        Assert.Equal("Head", tap(640f, 450f));
        Assert.Equal("None", Lua("return lastTap()"));
        Assert.Equal("Body", tap(640f, 300f));
        Assert.Equal("None", tap(500f, 500f));
    }

    [Fact]
    public void AMoveRunsToItsXAndThenCallsItsLuaCompletion()
    {
        // After 0.5 s the avatar is partway to x = 200, still moving, and the callback has not
        // run. After 1.1 s it is at exactly 200, stopped, and the callback has run.
        Lua("moved = false avatar:Move(200, function() moved = true end)");
        Steps(5, 0.1f);
        float x = Avatar.GetPositionX();
        Assert.True(x > 100f && x < 200f);
        Assert.Equal(new object[] { true, false }, Lua("return avatar:IsRunningMove(), moved"));
        Steps(6, 0.1f);
        Assert.Equal(new object[] { 200.0, false, true }, Lua("return avatar:GetPositionX(), avatar:IsRunningMove(), moved"));
    }

    [Fact]
    public void AStoppedMoveStaysWhereItIsWithoutItsCompletion()
    {
        Lua("moved = false avatar:Move(200, function() moved = true end)");
        Steps(3, 0.1f);
        // StopMove leaves x where it was. Ten more steps change nothing, and the completion never
        // runs.
        Lua("avatar:StopMove()");
        float x = Avatar.GetPositionX();
        Steps(10, 0.1f);
        Assert.Equal(new object[] { (double)x, false, false }, Lua("return avatar:GetPositionX(), avatar:IsRunningMove(), moved"));
    }

    [Fact]
    public void AvatarsAreAddedToRemovedFromAndClearedOutOfAWindowControl()
    {
        windows.OpenWindow();
        Lua(@"other = Live2DAvatar() other:AsyncLoadModel('live2d/hiyori')
            l2d = Live2DUIWidgetWrap.CreateAsChild(wnd, wnd, 'Live2D')
            Live2DUIWidgetWrap.AddAvatar(wnd, l2d, avatar)
            Live2DUIWidgetWrap.AddAvatarN(wnd, 'Live2D', other)");
        // Lua returns l2d as a window object id number, which is converted to an int to look up
        // the control's transform.
        Transform control = GameWindow.GetObject(Convert.ToInt32(Lua("return l2d"))).transform;
        Live2DAvatar other = (Live2DAvatar)Lua("return other");
        Assert.Equal(control, Avatar.AvatarGameObject.transform.parent);
        Assert.Equal(control, other.AvatarGameObject.transform.parent);
        // AddAvatar takes the control handle and AddAvatarN takes its name. RemoveAvatarN
        // unparents only the named avatar, and Clear unparents the ones that remain.
        Lua("Live2DUIWidgetWrap.RemoveAvatarN(wnd, 'Live2D', avatar)");
        Assert.Null(Avatar.AvatarGameObject.transform.parent);
        Assert.Equal(control, other.AvatarGameObject.transform.parent);
        Lua("Live2DUIWidgetWrap.Clear(wnd, l2d)");
        Assert.Null(other.AvatarGameObject.transform.parent);
    }
}
