/*
 * Drives the game's Lua-facing UI wrappers end to end against real NGUI components. The
 * constructor boots the app with a window described as JSON, builds two extra asset bundles, opens
 * the window and defines a Lua helper, ctrl, that turns a control path into a handle. Each fact
 * then runs Lua snippets against the global wnd, advances frames with PlayerLoop.Step or feeds
 * mouse and key input, and checks the components directly through Control<T>. FramesUntil waits on
 * asynchronous loads and tweens by polling a Lua condition. Dispose clears the scene and the
 * instance pool root before the next fact boots again.
 */
using System;
using System.IO;
using SLua;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class WidgetsTests : IDisposable
{
    /// <summary>
    /// The window as a tree of JSON objects. Each entry has a name, a list of components whose
    /// fields are set on that component, and children. { "ref": path } points at another object by
    /// a slash-separated path from the window root. Button has a 100x100 collider under the click
    /// point 640,360. Toggle sits 300 units to its right, under 940,360. Everything list-like lives
    /// under Lists, 3000 units up, so those clicks reach only Button or Toggle.
    /// </summary>
    const string WindowPrefab = @"{ ""name"": ""WidgetsWindow"", ""components"": [ { ""type"": ""UIPanel"" } ], ""children"": [
        { ""name"": ""WindowAtlas"", ""components"": [ { ""type"": ""UIAtlas"", ""spriteList"": [ { ""name"": ""star"", ""width"": 40, ""height"": 30 } ] } ] },
        { ""name"": ""Sprite"", ""components"": [ { ""type"": ""UISprite"" } ] },
        { ""name"": ""Tex"", ""components"": [ { ""type"": ""UITexture"" } ] },
        { ""name"": ""Button"", ""components"": [ { ""type"": ""UISprite"", ""spriteName"": ""up"" }, { ""type"": ""UIButton"" },
            { ""type"": ""BoxCollider"", ""size"": [ 100, 100, 0 ] } ] },
        { ""name"": ""Toggle"", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ 300, 0, 0 ] }, { ""type"": ""UISprite"" },
            { ""type"": ""UIToggle"", ""activeSprite"": { ""ref"": ""Toggle/Check"" } }, { ""type"": ""BoxCollider"", ""size"": [ 100, 100, 0 ] } ],
            ""children"": [ { ""name"": ""Check"", ""components"": [ { ""type"": ""UISprite"" } ] } ] },
        { ""name"": ""Input"", ""components"": [ { ""type"": ""UIInput"", ""label"": { ""ref"": ""Input/InputLabel"" }, ""mDefaultText"": ""Name?"" } ],
            ""children"": [ { ""name"": ""InputLabel"", ""components"": [ { ""type"": ""UILabel"" } ] } ] },
        { ""name"": ""Clip"", ""components"": [ { ""type"": ""UIPanel"", ""mClipping"": ""SoftClip"", ""mClipRange"": [ 0, 0, 300, 200 ] } ],
            ""children"": [ { ""name"": ""Float"", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ 10, 20, 0 ] }, { ""type"": ""UISprite"" } ] } ] },
        { ""name"": ""WindowFont"", ""components"": [ { ""type"": ""UIFont"" } ] },
        { ""name"": ""Title"", ""components"": [ { ""type"": ""UILabel"", ""bitmapFont"": { ""ref"": ""WindowFont"" } } ] },
        { ""name"": ""Bar"", ""components"": [ { ""type"": ""UIProgressBar"", ""foregroundWidget"": { ""ref"": ""Bar/Fill"" } } ],
            ""children"": [ { ""name"": ""Fill"", ""components"": [ { ""type"": ""UISprite"" } ] } ] },
        { ""name"": ""Lists"", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ 0, 3000, 0 ] } ], ""children"": [ " + Lists + " ] } ] }";

    // Scroll views, lists and the other list-like controls, out of the way of the clicks above.
    const string Clipped = @"{ ""type"": ""UIPanel"", ""mClipping"": ""SoftClip"", ""mClipRange"": [ 0, 0, 400, 300 ] }, { ""type"": ""UIScrollView"", ""movement"": ""Vertical"" }";
    /// <summary>
    /// Spliced into WindowPrefab as the children of Lists. Templates is inactive, and its Grid,
    /// Wrap and Item objects are the prefabs that List and Endless refer to. In Item, the
    /// ControllerTable maps the keys title and btn to its children, which lets the item wrappers
    /// reach them by key.
    /// </summary>
    const string Lists = @"
        { ""name"": ""Scroll"", ""components"": [ " + Clipped + @" ], ""children"": [ { ""name"": ""Content"", ""components"": [ { ""type"": ""UISprite"", ""mWidth"": 400, ""mHeight"": 600 } ] } ] },
        { ""name"": ""School"", ""components"": [ { ""type"": ""UIPanel"" }, { ""type"": ""SchoolScrollView"" } ],
            ""children"": [ { ""name"": ""Map"", ""components"": [ { ""type"": ""UISprite"", ""mWidth"": 2000, ""mHeight"": 1000 } ] } ] },
        { ""name"": ""List"", ""components"": [ " + Clipped + @",
            { ""type"": ""EX_ScrollViewNormal"", ""mScrollViewItemPrefab"": { ""ref"": ""Lists/Templates/Item"" }, ""GridPrefab"": { ""ref"": ""Lists/Templates/Grid"" } },
            { ""type"": ""GKUIScrollView"", ""mScrollView"": { ""ref"": ""Lists/List"" }, ""mEx_scrollView"": { ""ref"": ""Lists/List"" } } ] },
        { ""name"": ""Endless"", ""components"": [ " + Clipped + @",
            { ""type"": ""EX_ScrollViewEndless"", ""mScrollViewItemPrefab"": { ""ref"": ""Lists/Templates/Item"" }, ""WrapContentPrefab"": { ""ref"": ""Lists/Templates/Wrap"" } },
            { ""type"": ""GKUIScrollView"", ""mScrollView"": { ""ref"": ""Lists/Endless"" }, ""mEx_scrollView"": { ""ref"": ""Lists/Endless"" } } ] },
        { ""name"": ""Templates"", ""active"": false, ""children"": [
            { ""name"": ""Grid"", ""components"": [ { ""type"": ""UIGrid"" } ] },
            { ""name"": ""Wrap"", ""components"": [ { ""type"": ""UIWrapContent"", ""itemSize"": 60, ""cullContent"": false } ] },
            { ""name"": ""Item"", ""components"": [ { ""type"": ""UISprite"", ""mWidth"": 300, ""mHeight"": 60 }, { ""type"": ""ScrollViewItem"" },
                { ""type"": ""ControllerTable"", ""keys"": [ ""title"", ""btn"" ], ""values"": [ { ""ref"": ""Lists/Templates/Item/Title"" }, { ""ref"": ""Lists/Templates/Item/Btn"" } ] } ],
                ""children"": [ { ""name"": ""Title"", ""components"": [ { ""type"": ""UILabel"" } ] }, { ""name"": ""Btn"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""UIButton"" } ] } ] } ] },
        { ""name"": ""Switch"", ""components"": [ { ""type"": ""GKUISwitch"", ""onBackground"": { ""ref"": ""Lists/Switch/On"" }, ""offBackground"": { ""ref"": ""Lists/Switch/Off"" } } ],
            ""children"": [ { ""name"": ""On"", ""components"": [ { ""type"": ""UISprite"" } ] }, { ""name"": ""Off"", ""components"": [ { ""type"": ""UISprite"" } ] } ] },
        { ""name"": ""Movie"", ""components"": [ { ""type"": ""GKUIMovie"", ""fileName"": ""op.mp4"" } ] },
        { ""name"": ""Tree"", ""components"": [ { ""type"": ""UIWidget"", ""mWidth"": 400, ""mHeight"": 300 }, { ""type"": ""GKUICustomTree"" } ],
            ""children"": [ { ""name"": ""GKUICustomTreeScrollPanel"", ""components"": [ " + Clipped + @" ], ""children"": [
                { ""name"": ""GKUICustomTreeNodeRoot"", ""components"": [ { ""type"": ""UIWidget"", ""mPivot"": ""Top"" }, { ""type"": ""GKUICustomTreeNodeRoot"" } ], ""children"": [
                    { ""name"": ""A"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""GKUICustomTreeNodeExpand"" } ], ""children"": [
                        { ""name"": ""A1"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""GKUICustomTreeNode"" } ] } ] },
                    { ""name"": ""B"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""GKUICustomTreeNode"" } ] } ] } ] } ] },
        { ""name"": ""Nav"", ""components"": [ { ""type"": ""GKUINavigationGroup"", ""NavigationList"": [ { ""ref"": ""Lists/Nav/N1"" }, { ""ref"": ""Lists/Nav/N2"" } ] } ], ""children"": [
            { ""name"": ""N1"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""BoxCollider"" }, { ""type"": ""GKUINavigationButton"", ""ID"": 1, ""CanSelected"": true } ] },
            { ""name"": ""N2"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""BoxCollider"" }, { ""type"": ""GKUINavigationButton"", ""ID"": 2, ""CanSelected"": true } ] } ] },
        { ""name"": ""Tabs"", ""components"": [ { ""type"": ""GKTabManager"", ""ButtonContainer"": { ""ref"": ""Lists/Tabs/Buttons"" }, ""ContentContainer"": { ""ref"": ""Lists/Tabs/Contents"" },
            ""TopContainer"": { ""ref"": ""Lists/Tabs/Top"" }, ""BtnNext"": { ""ref"": ""Lists/Tabs/Next"" }, ""BtnPrev"": { ""ref"": ""Lists/Tabs/Prev"" },
            ""TabButtonList"": [ { ""ref"": ""Lists/Tabs/Buttons/T0"" }, { ""ref"": ""Lists/Tabs/Buttons/T1"" } ],
            ""TabContentList"": [ { ""ref"": ""Lists/Tabs/Contents/C0"" }, { ""ref"": ""Lists/Tabs/Contents/C1"" } ] } ], ""children"": [
            { ""name"": ""Buttons"", ""children"": [ { ""name"": ""T0"", ""components"": [ { ""type"": ""UISprite"" } ] }, { ""name"": ""T1"", ""components"": [ { ""type"": ""UISprite"" } ] } ] },
            { ""name"": ""Top"" }, { ""name"": ""Contents"", ""children"": [ { ""name"": ""C0"" }, { ""name"": ""C1"" } ] },
            { ""name"": ""Next"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""UIButton"" } ] },
            { ""name"": ""Prev"", ""components"": [ { ""type"": ""UISprite"" }, { ""type"": ""UIButton"" } ] } ] }";

    /// <summary>
    /// The Lua state returned by Boot. Every snippet runs here, so globals such as wnd, ctrl, log
    /// and done persist across calls within one fact.
    /// </summary>
    readonly LuaState lua;

    // The booted app with the window "WidgetsWindow" in the bundle "ui/widgets", a bundle of one texture and one of an atlas prefab.
    public WidgetsTests()
    {
        GameInit init;
        // Boot registers WindowPrefab as WidgetsWindow in the ui/widgets bundle and returns the
        // Lua state.
        lua = WindowsTests.Boot("ui/widgets", "WidgetsWindow", WindowPrefab, out init);
        byte[] png = new byte[24];
        png[19] = 64;
        png[23] = 32;
        string dir = Path.Combine(Application.streamingAssetsPath, "unity", "ui");
        // The texture bundle holds a single entry, pic.png, under the ui/widgettex asset path, and
        // Lua later asks for it as 'pic'.
        AssetsTests.Bundle(Path.Combine(dir, "widgettex.unity3d"), ("Assets/LiveData/ui/widgettex/pic.png", png));
        // The second bundle holds an atlas prefab with no sprites, which the ReplaceTexture fact
        // gives a texture.
        AssetsTests.Bundle(Path.Combine(dir, "widgetatlas.unity3d"), AssetsTests.Entry("ui/widgetatlas", "SwapAtlas.prefab",
            @"{ ""name"": ""SwapAtlas"", ""components"": [ { ""type"": ""UIAtlas"" } ] }"));
        PlayerLoop.Step();
        WindowsTests.OpenWindow(lua, "ui/widgets", "WidgetsWindow");
        // ctrl resolves a path such as 'Lists/Switch' to the integer handle that each non-N
        // wrapper call takes after wnd.
        Lua(@"function ctrl(name) return GameWindowWrap.GetControlByKey(wnd, name) end");
    }

    public void Dispose()
    {
        WindowsTests.ClearScene();
        // The pool root is destroyed explicitly in addition to ClearScene, and one more frame is
        // stepped before the next fact's constructor boots again.
        Object.DestroyImmediate(AppMain.Instance.InstancePoolRoot);
        PlayerLoop.Step();
    }

    object Lua(string code)
    {
        // Returns whatever the chunk returns: one value, an object[] for several (which the
        // multi-value asserts compare against), or null. Lua numbers arrive as double.
        return lua.doString(code);
    }

    T Control<T>(string name) where T : Component
    {
        // Both handles come back from Lua as doubles, so Convert.ToInt32 turns them into the ints
        // GetWindowControl takes.
        return GameWindow.GetWindowControl<T>(Convert.ToInt32(Lua("return wnd")), Convert.ToInt32(Lua("return ctrl('" + name + "')")));
    }

    // Frames, with time for the bundles' reads, until the Lua condition holds.
    void FramesUntil(string condition)
    {
        // The condition is tested before each frame, so one that already holds costs no frames.
        // After 1000 frames the loop gives up, and the final Assert reports the timeout as a
        // failure. The 1 ms sleep gives the bundle reads time between frames.
        for (int i = 0; i < 1000 && !(bool)Lua("return " + condition); i++)
        {
            PlayerLoop.Step();
            System.Threading.Thread.Sleep(1);
        }
        Assert.True((bool)Lua("return " + condition));
    }

    static void Mouse(float x, float y, bool down)
    {
        // Feeds mouse button 0 at x,y as pressed or released, then steps a frame so the input is
        // handled. A click is a down call followed by an up call at the same point.
        Input.FeedMouse(new Vector2(x, y), 0, down);
        PlayerLoop.Step();
    }

    [Fact]
    public void SpriteNameAtlasFillTypeAndSizeAreSetFromLua()
    {
        // The window's atlas is registered with UIAtlasUtil first, because SetAltas names it as
        // 'WindowAtlas'.
        UIAtlasUtil.AddAtlas(Control<UIAtlas>("WindowAtlas"));
        // Calls with the N suffix take the control path instead of a handle, and both forms act on
        // the same sprite. ResetSizeN makes the sprite the star's 40x30, and GetAtlasSize returns
        // that size as a table with x and y.
        var size = (LuaTable)Lua(@"local s = ctrl('Sprite')
            UISpriteWrap.SetAltas(wnd, s, 'WindowAtlas')
            UISpriteWrap.SetSpriteNameN(wnd, 'Sprite', 'star')
            UISpriteWrap.SetGaugeValue(wnd, s, UIBasicSprite.FillDirection.Vertical, 0.25)
            UISpriteWrap.SetTypeN(wnd, 'Sprite', UIBasicSprite.Type.Filled)
            UISpriteWrap.ResetSizeN(wnd, 'Sprite')
            return UISpriteWrap.GetAtlasSize(wnd, s)");
        UISprite sprite = Control<UISprite>("Sprite");
        Assert.Equal(new object[] { 40.0, 30.0 }, new[] { size["x"], size["y"] });
        Assert.Equal("WindowAtlas", sprite.atlas.name);
        Assert.Equal(new object[] { UIBasicSprite.FillDirection.Vertical, 0.25f, UIBasicSprite.Type.Filled, 40, 30 },
            new object[] { sprite.fillDirection, sprite.fillAmount, sprite.type, sprite.width, sprite.height });
        // Changing to a sprite name the atlas lacks makes the size read back as 0, while the fill
        // amount set just before it is kept.
        Lua("UISpriteWrap.SetFillAmountN(wnd, 'Sprite', 0.75) UISpriteWrap.SetSpriteName(wnd, ctrl('Sprite'), 'none')");
        Assert.Equal(0.75f, sprite.fillAmount);
        Assert.Equal(0.0, ((LuaTable)Lua("return UISpriteWrap.GetAtlasSizeN(wnd, 'Sprite')"))["x"]);
    }

    [Fact]
    public void ATextureComesFromABundleAtOnceOrLaterAndIsCleared()
    {
        // The bundle loads asynchronously. The callback receives the bundle, and SetTexture takes
        // 'pic' from it as a texture.
        Lua(@"done = false
            AssetManager.AsyncLoadAssetBundle('ui/widgettex', function(r)
                UITextureWrap.SetTexture(wnd, ctrl('Tex'), r, 'pic', AssetResourceType.Texture)
                done = true
            end)");
        FramesUntil("done");
        var size = (LuaTable)Lua("UITextureWrap.ResetSize(wnd, ctrl('Tex')) return UITextureWrap.GetTextureSize(wnd, ctrl('Tex'))");
        Assert.Equal(new object[] { 64.0, 32.0 }, new[] { size["x"], size["y"] });
        UITexture tex = Control<UITexture>("Tex");
        Assert.Equal(new[] { 64, 32 }, new[] { tex.width, tex.height });
        // The texture is cleared with false, then reloaded through the N form, which names the
        // bundle itself. The poll waits until the width is 64 again.
        Lua("UITextureWrap.ClearTexture(wnd, ctrl('Tex'), false) UITextureWrap.SetTextureAsyncN(wnd, 'Tex', 'ui/widgettex', 'pic', AssetResourceType.Texture)");
        FramesUntil("UITextureWrap.GetTextureSize(wnd, ctrl('Tex')).x == 64");
        // The texture's hold shows as RefCount 1. ClearTextureN with true drops it to 0 and also
        // deactivates the texture's object.
        AssetReference bundle = AssetManager.LoadAssetBundle("ui/widgettex");
        Assert.Equal(1, bundle.RefCount);
        Lua("UITextureWrap.ClearTextureN(wnd, 'Tex', true)");
        Assert.Equal(0, bundle.RefCount);
        Assert.False(tex.gameObject.activeSelf);
    }

    [Fact]
    public void AnAtlasFromABundleGetsTheTextureOfAnotherAndIsKnownByName()
    {
        // The texture bundle is requested only inside the atlas bundle's callback, after
        // ManualGrab is called on the atlas bundle. ReplaceTexture then gives the atlas the 'pic'
        // texture.
        Lua(@"done = false
            AssetManager.AsyncLoadAssetBundle('ui/widgetatlas', function(atlas)
                atlas:ManualGrab()
                AssetManager.AsyncLoadAssetBundle('ui/widgettex', function(tex)
                    UIAtlasWrap.ReplaceTexture(atlas, tex, 'pic')
                    done = true
                end)
            end)");
        FramesUntil("done");
        // The atlas is found by its prefab's name, SwapAtlas, and now reports the width of the
        // texture from the other bundle.
        UIAtlas atlas = UIAtlasUtil.GetAtlas("SwapAtlas");
        Assert.Equal(64, atlas.texture.width);
    }

    [Fact]
    public void AButtonCallsLuaOnClickUntilDisabledAndTakesItsStateColours()
    {
        // The Disabled state is given a red colour and the sprite 'off'. Lua colours are tables
        // whose x, y, z, w read back as r, g, b, a.
        Lua(@"clicks = 0
            UIButtonWrap.SetOnClickN(wnd, 'Button', function() clicks = clicks + 1 end)
            UIButtonWrap.SetStateColor(wnd, ctrl('Button'), UIButtonColor.State.Disabled, {x = 1, y = 0, z = 0, w = 1})
            UIButtonWrap.SetStateSpriteName(wnd, ctrl('Button'), UIButtonColor.State.Disabled, 'off')");
        // The click at 640,360 lands on Button's collider and runs the Lua handler once.
        Mouse(640f, 360f, true);
        Mouse(640f, 360f, false);
        Assert.Equal(new object[] { 1.0, true }, Lua("return clicks, UIButtonWrap.GetEnabledN(wnd, 'Button')"));
        // Once disabled, a click no longer reaches the handler. The state reads Disabled, and the
        // sprite takes the disabled colour and name.
        Lua("UIButtonWrap.SetEnabledN(wnd, 'Button', false)");
        Mouse(640f, 360f, true);
        Mouse(640f, 360f, false);
        Assert.Equal(new object[] { 1.0, false, (double)UIButtonColor.State.Disabled },
            Lua("return clicks, UIButtonWrap.GetEnabled(wnd, ctrl('Button')), UIButtonWrap.GetState(wnd, ctrl('Button'))"));
        UISprite sprite = Control<UISprite>("Button");
        Assert.Equal(new Color(1f, 0f, 0f, 1f), sprite.color);
        Assert.Equal("off", sprite.spriteName);
        // SetHierarchyEnabled re-enables the button and ClearOnClicktN removes the handler. The
        // next click leaves the count at 1, and the sprite returns to 'up'.
        Lua("UIButtonWrap.SetHierarchyEnabled(wnd, 0, true) UIButtonWrap.ClearOnClicktN(wnd, 'Button')");
        Mouse(640f, 360f, true);
        Mouse(640f, 360f, false);
        Assert.Equal(new object[] { 1.0, true }, Lua("return clicks, UIButtonWrap.GetEnabledN(wnd, 'Button')"));
        Assert.Equal("up", sprite.spriteName);
    }

    [Fact]
    public void AToggleIsSetFromLuaAndFlippedByAClick()
    {
        // Setting the value to true shows the Check sprite at alpha 1. A click on Toggle then
        // flips the value to false and hides Check at alpha 0.
        Lua("UIToggleWrap.SetValueN(wnd, 'Toggle', true)");
        Assert.Equal(1f, Control<UISprite>("Toggle/Check").alpha);
        Mouse(940f, 360f, true);
        Mouse(940f, 360f, false);
        Assert.Equal(false, Lua("return UIToggleWrap.GetValue(wnd, ctrl('Toggle'))"));
        Assert.Equal(0f, Control<UISprite>("Toggle/Check").alpha);
        // The switch's callback fires exactly once, with false, when SetCurrentValue is called,
        // and the Off child becomes active.
        Assert.Equal(new object[] { "false", false }, Lua(@"local sw = ctrl('Lists/Switch')
            local seen = {}
            GKUISwitchWrap.Initialize(wnd, sw, function(v) table.insert(seen, tostring(v)) end)
            GKUISwitchWrap.SetCurrentValue(wnd, sw, false)
            return table.concat(seen, ','), GKUISwitchWrap.GetCurrentValue(wnd, sw)"));
        Assert.True(Control<UISprite>("Lists/Switch/Off").gameObject.activeSelf);
    }

    [Fact]
    public void AnInputTakesItsTextValidatedShowsItsDefaultTextSelectsAndSubmits()
    {
        UILabel label = Control<UILabel>("Input/InputLabel");
        // Both handlers append to log in call order, and the last assertion checks that order.
        Lua(@"input = ctrl('Input')
            log = {}
            UIInputWrap.AddOnChange(wnd, input, function(v) table.insert(log, 'change ' .. v) end)
            UIInputWrap.AddOnSubmit(wnd, input, function(v) table.insert(log, 'submit ' .. v) end)
            UIInputWrap.SetDefaultText(wnd, input, 'Your age')");
        // With no value entered, the label shows the default text.
        Assert.Equal("Your age", label.text);
        // Integer validation keeps the leading minus and drops non-digits, and the limit of 3 cuts
        // the rest: '-1x2345' becomes '-12'. Validate applies the same rule to a string, turning
        // '1a2' into '12'.
        Lua(@"UIInputWrap.SetValidation(wnd, input, UIInput.Validation.Integer)
            UIInputWrap.SetCharacterLimit(wnd, input, 3)
            UIInputWrap.SetValue(wnd, input, '-1x2345')");
        Assert.Equal(new object[] { "-12", "-12", "12" }, Lua("return UIInputWrap.GetValue(wnd, input), UIInputWrap.GetValue(wnd, input), UIInputWrap.Validate(wnd, input, '1a2')"));
        // The regex '[a-c]' filters out 'x', so 'abxc' is stored as 'abc', and the password type
        // shows it as three asterisks. Selecting the input puts the cursor at the end, 3, and the
        // selection then spans 1 to 3.
        Lua(@"UIInputWrap.SetValidation(wnd, input, UIInput.Validation.None)
            UIInputWrap.SetRegexValue(wnd, input, '[a-c]')
            UIInputWrap.SetInputType(wnd, input, UIInput.InputType.Password)
            UIInputWrap.SetValue(wnd, input, 'abxc')
            UIInputWrap.SetSelected(wnd, input, true)
            UIInputWrap.SetSelectionStart(wnd, input, 1)");
        Assert.Equal("***", label.text);
        Assert.Equal(new object[] { true, 3.0, 1.0, 3.0 }, Lua(@"return UIInputWrap.IsSelected(wnd, input), UIInputWrap.GetCursorPosition(wnd, input),
            UIInputWrap.GetSelectionStart(wnd, input), UIInputWrap.GetSelectionEnd(wnd, input)"));
        // Return submits the selected input. The log holds one change per accepted value, '-12'
        // and 'abc', followed by the submit.
        Input.FeedKey(KeyCode.Return);
        PlayerLoop.Step();
        Assert.Equal("change -12,change abc,submit abc", Lua("return table.concat(log, ',')"));
    }

    [Fact]
    public void APanelsClipOffsetMovesWhileItsFloatWidgetStaysInView()
    {
        // SetFloatWidget ties Clip/Float to the panel. Moving the clip offset by -50 in y moves
        // the widget from y 20 to 20 - 50 = -30, so it keeps its place in view. The panel's size
        // is the 300x200 from mClipRange.
        Lua(@"clip = ctrl('Clip')
            UIPanelWrap.SetFloatWidget(wnd, clip, wnd, ctrl('Clip/Float'))
            UIPanelWrap.SetClipOffseteN(wnd, 'Clip', {x = 0, y = -50})");
        var offset = (LuaTable)Lua("return UIPanelWrap.GetClipOffsetN(wnd, 'Clip')");
        Assert.Equal(new object[] { 0.0, -50.0 }, new[] { offset["x"], offset["y"] });
        Assert.Equal(new object[] { 300.0, 200.0 }, Lua("return UIPanelWrap.GetWidth(wnd, clip), UIPanelWrap.GetHeight(wnd, clip)"));
        Assert.Equal(new Vector3(10f, -30f, 0f), Control<UISprite>("Clip/Float").transform.localPosition);
    }

    [Fact]
    public void AScrollViewMovesFromLuaAndIsBroughtBackWithinItsBounds()
    {
        // Moving up by 500 pushes the 600-tall content well past the 300-tall clip.
        Lua(@"scroll = ctrl('Lists/Scroll')
            UIScrollViewWrap.MoveRelative(wnd, scroll, {x = 0, y = 500, z = 0})");
        Transform t = Control<UIScrollView>("Lists/Scroll").transform;
        Assert.Equal(500f, t.localPosition.y);
        // The first RestrictWithinBounds call moves the content back and returns true; the second,
        // with more flags, finds nothing left to move and returns false. Content 600 tall in a
        // 300-tall clip can shift at most (600 - 300) / 2 = 150, which gives y 150 and a clip
        // offset of -150.
        Assert.Equal(new object[] { true, false }, Lua("return UIScrollViewWrap.RestrictWithinBounds(wnd, scroll, true), UIScrollViewWrap.RestrictWithinBounds(wnd, scroll, true, true, true)"));
        Assert.Equal(150f, t.localPosition.y);
        Assert.Equal(-150.0, ((LuaTable)Lua("return UIPanelWrap.GetClipOffset(wnd, UIScrollViewWrap.GetUIPanel(wnd, scroll))"))["y"]);
        // The two numbers in each call set the bounds' edges in either order. Width spans -800 to
        // 900, which is 1700; height spans 300 to -400, which is 700. The map's own 2000x1000 does
        // not enter the result.
        Lua("SchoolScrollViewWrap.SetBoundsWidth(wnd, ctrl('Lists/School'), -800, 900) SchoolScrollViewWrap.SetBoundsHeight(wnd, ctrl('Lists/School'), 300, -400)");
        Assert.Equal(new Vector3(1700f, 700f, 0f), Control<SchoolScrollView>("Lists/School").bounds.size);
    }

    [Fact]
    public void ListItemsAreFilledByKeySelectedRefreshedAndTheirButtonsCallLua()
    {
        // Each id gets an item, and its callbacks are registered before Initialize. The lazy init
        // writes the title through the ControllerTable key 'title'.
        Lua(@"list = ctrl('Lists/List')
            log = {}
            items = {}
            for id = 1, 3 do
                local h = GKUIScrollViewWrap.CreateScrollViewItem(wnd, list, id)
                items[id] = h
                ScrollViewItemWrap.RegisterInitStateChanged(wnd, h, function(id, inited) table.insert(log, id .. ' ' .. tostring(inited)) end)
                ScrollViewItemWrap.RegisterLazyInit(wnd, h, function(id) ScrollViewItemWrap.SetText(wnd, h, 'title', 'Item ' .. id) end)
                ScrollViewItemWrap.RegisterButtonEvent(wnd, h, 'btn', function(id) table.insert(log, 'btn ' .. id) end)
            end
            GKUIScrollViewWrap.Initialize(wnd, list, items, 10)
            ScrollViewItemWrap.SwitchSelected(wnd, items[2])");
        // Items are 60 tall, the Item template's height. Only item 2 is selected, and
        // GetScrollViewItemControl maps id 3 back to the handle created for it.
        Assert.Equal(new object[] { 60.0, true, false, true }, Lua(@"return ScrollViewItemWrap.GetItemHeight(wnd, items[1]), ScrollViewItemWrap.IsSelected(wnd, items[2]),
            ScrollViewItemWrap.IsSelected(wnd, items[1]), GKUIScrollViewWrap.GetScrollViewItemControl(wnd, list, 3) == items[3]"));
        // Item 2's lazy init has already run, so its title label holds 'Item 2'.
        Assert.Equal("Item 2", GameWindow.GetObject(Convert.ToInt32(Lua("return ScrollViewItemWrap.GetGameObjectHandle(wnd, items[2], 'title')"))).GetComponent<UILabel>().text);
        // log is reset first, so only what follows counts. RefreshItem reports item 1 as
        // uninitialised and then initialised, as '1 false' then '1 true', and CancelAllSelected
        // clears item 2's selection.
        Lua("log = {} GKUIScrollViewWrap.RefreshItem(wnd, items[1]) GKUIScrollViewWrap.CancelAllSelected(wnd, list)");
        // Sending OnClick to item 3's btn child calls its Lua handler with that item's id.
        GameWindow.GetObject(Convert.ToInt32(Lua("return ScrollViewItemWrap.GetGameObjectHandle(wnd, items[3], 'btn')"))).SendMessage("OnClick");
        Assert.Equal(new object[] { "1 false,1 true,btn 3", false }, Lua("return table.concat(log, ','), ScrollViewItemWrap.IsSelected(wnd, items[2])"));
        // The removal shows by the next frame, after which id 3 resolves to -1.
        Lua("GKUIScrollViewWrap.RemoveItem(wnd, list, 3)");
        PlayerLoop.Step();
        Assert.Equal(-1.0, Lua("return GKUIScrollViewWrap.GetScrollViewItemControl(wnd, list, 3)"));
    }

    [Fact]
    public void AnEndlessListCallsLuaForEveryItemItPlacesWithinItsRange()
    {
        // The callback is set after Initialize. The next frame places the items and reports
        // index:real for each one: 0:0, 1:1, 2:2 for three items.
        Lua(@"endless = ctrl('Lists/Endless')
            log = {}
            local items = {}
            for id = 1, 3 do items[id] = GKUIScrollViewWrap.CreateScrollViewItem(wnd, endless, id) end
            GKUIScrollViewWrap.Initialize(wnd, endless, items, 0)
            GKUIScrollViewEndlessWrap.SetInitializeItemCallback(wnd, endless, function(index, real) table.insert(log, index .. ':' .. real) end)");
        PlayerLoop.Step();
        Assert.Equal("0:0,1:1,2:2", Lua("return table.concat(log, ',')"));
        // With the maximum index set to 1, only indexes 0 and 1 remain in range, so the third
        // item's object is deactivated.
        Lua("GKUIScrollViewEndlessWrap.SetMaxIndex(wnd, endless, 1)");
        Assert.False(GameWindow.GetObject(Convert.ToInt32(Lua("return GKUIScrollViewWrap.GetScrollViewItemControl(wnd, endless, 3)"))).activeSelf);
    }

    [Fact]
    public void TreeTabNavigationAndMovieWrappersReachTheirComponents()
    {
        // One chunk drives several wrappers. log ends up holding only 'n2', so Select(2) does not
        // invoke the changed handler. Play's callback sets done, which the poll below waits for.
        Lua(@"log = {}
            GKTabManagerWrap.SelectN(wnd, 'Lists/Tabs', 1)
            local nav = ctrl('Lists/Nav')
            GKUINavigationWrap.RegisterChangedEvent(wnd, nav, function(id) table.insert(log, 'nav ' .. id) end)
            GKUINavigationWrap.Select(wnd, nav, 2)
            GKUINavigationButtonWrap.SetOnClickN(wnd, 'Lists/Nav/N2', function() table.insert(log, 'n2') end)
            GKUINavigationButtonWrap.ChangeDisabledType(wnd, ctrl('Lists/Nav/N1'), NavigationButtonType.SmallRed)
            GKUINavigationButtonWrap.SetEnabledN(wnd, 'Lists/Nav/N1', false)
            GKUIMovieWrap.Play(wnd, ctrl('Lists/Movie'), true, function() done = true end)");
        // Selecting tab 1 shows content C1 and hides C0.
        Assert.False(Control<Transform>("Lists/Tabs/Contents/C0").gameObject.activeSelf);
        Assert.True(Control<Transform>("Lists/Tabs/Contents/C1").gameObject.activeSelf);
        Assert.Equal(2.0, Lua("return GKUINavigationWrap.GetSelectedIdN(wnd, 'Lists/Nav')"));
        // Disabling N1 after changing its disabled type gives it the sprite that GetSpriteName
        // returns for SmallRed.
        Assert.Equal(GKUINavigationButton.GetSpriteName(NavigationButtonType.SmallRed), Control<UISprite>("Lists/Nav/N1").spriteName);
        Control<Transform>("Lists/Nav/N2").gameObject.SendMessage("OnClick");
        Assert.Equal("n2", Lua("return table.concat(log, ',')"));
        FramesUntil("done == true");
        // RebuildTree runs first, then A is expanded and B removed. The call returns the root
        // node's object name.
        Assert.Equal("GKUICustomTreeNodeRoot", Lua(@"local tree = ctrl('Lists/Tree')
            GKUICustomTreeWrap.RebuildTree(wnd, tree)
            local nodes = 'Lists/Tree/GKUICustomTreeScrollPanel/GKUICustomTreeNodeRoot/'
            GKUICustomTreeNodeWrap.SetCollapsed(wnd, ctrl(nodes .. 'A'), false, false)
            GKUICustomTreeNodeWrap.RemoveMyself(wnd, ctrl(nodes .. 'B'), false)
            return GameWindowWrap.GetControlGameObject(GKUICustomTreeWrap.GetRootNode(wnd, tree)).name"));
        // After a frame, A1 is active and B is no longer under the root.
        PlayerLoop.Step();
        Transform root = Control<Transform>("Lists/Tree/GKUICustomTreeScrollPanel/GKUICustomTreeNodeRoot");
        Assert.True(root.Find("A/A1").gameObject.activeSelf);
        Assert.Null(root.Find("B"));
    }

    [Fact]
    public void ALabelTakesTextByKeySizeStyleEffectAlignmentAndCountsUpANumber()
    {
        // Localization text is made of 'key = value' lines, so the key Hello maps to 'Hi there'.
        Localization.Set("widgets", System.Text.Encoding.UTF8.GetBytes("Hello = Hi there"));
        // Style 1 reads back as FontStyle.Bold. The outline colour uses the same x, y, z, w table
        // form as the button colours.
        Lua(@"local t = ctrl('Title')
            UILabelWrap.SetFontSizeN(wnd, 'Title', 30)
            UILabelWrap.SetFontStyle(wnd, t, 1)
            UILabelWrap.SetFontEffect(wnd, t, UILabel.Effect.Outline, {x = 1, y = 0, z = 0, w = 1})
            UILabelWrap.SetAlignmentN(wnd, 'Title', NGUIText.Alignment.Right)
            UILabelWrap.SetWidth(wnd, t, 200)
            UILabelWrap.SetTextKeyN(wnd, 'Title', 'Hello')");
        UILabel label = Control<UILabel>("Title");
        Assert.Equal(new object[] { "Hi there", 30, FontStyle.Bold, UILabel.Effect.Outline, new Color(1f, 0f, 0f, 1f), NGUIText.Alignment.Right, 200 },
            new object[] { label.text, label.fontSize, label.fontStyle, label.effectStyle, label.effectColor, label.alignment, label.width });
        // A key with no entry shows 'miss ' followed by the key.
        Assert.Equal("miss Nope", Lua("UILabelWrap.SetTextKey(wnd, ctrl('Title'), 'Nope') return UILabelWrap.GetText(wnd, ctrl('Title'))"));
        // The Lua literal '\\n' passes a backslash and an n to SetTextN, and the label returns
        // them as a real newline.
        Assert.Equal("a\nb", Lua(@"UILabelWrap.SetTextN(wnd, 'Title', 'a\\nb') return UILabelWrap.GetText(wnd, ctrl('Title'))"));
        // Replacing WindowFont's font reaches Title, which uses it as its bitmap font, so Title's
        // true-type font becomes the replacement.
        Assert.Equal("MRazor_HKS_Xbold", Lua(@"FontWrap.ReplaceGameObjectFont(wnd, ctrl('WindowFont'), AssetManager.LoadAssetBundleFromReplace('MRazor_HKS_Xbold', AssetResourceType.FontTTF), '')
            return GameWindowWrap.GetControlGameObject(ctrl('Title')):GetComponent('UILabel').trueTypeFont.name"));
        // Tweens a number from 0 to 100 into the format '{0} pts'. A 0.5 s step shows 50, the
        // halfway value; completion shows 100 and calls back.
        Lua("done = false UILabelWrap.Anim_TweenLabelIntVal(wnd, ctrl('Title'), '{0} pts', 1, 0, 0, 100, 1, function() done = true end)");
        PlayerLoop.Step(0.5f);
        Assert.Equal("50 pts", label.text);
        FramesUntil("done");
        Assert.Equal("100 pts", label.text);
    }

    [Fact]
    public void ProgressBarsAndSlidersTakeValuesCallLuaOnChangeAndFillByTween()
    {
        // Making the fill sprite Filled lets the bar's value show as its fillAmount. The slider is
        // created from Lua as a child named 'Made'.
        Lua(@"bar = ctrl('Bar')
            log = {}
            UISpriteWrap.SetType(wnd, ctrl('Bar/Fill'), UIBasicSprite.Type.Filled)
            UIProgressBarWrap.AddOnChange(wnd, bar, function(v) table.insert(log, v) end)
            UIProgressBarWrap.SetValue(wnd, bar, 0.25)
            slider = UISliderWrap.CreateAsChild(wnd, 0, 'Made')
            UIWidgetContainerWrap.Set_ValueF(wnd, slider, 0.5)");
        // The change handler fired once, for 0.25. The new slider reads back the 0.5 set through
        // Set_ValueF.
        Assert.Equal(new object[] { "0.25", 0.25, 0.5 }, Lua("return table.concat(log, ','), UIProgressBarWrap.GetValue(wnd, bar), UIProgressBarWrap.GetValue(wnd, slider)"));
        Assert.NotNull(Control<UISlider>("Made"));
        Assert.Equal(0.25f, Control<UISprite>("Bar/Fill").fillAmount);
        // After half a second of the tween, the fill reads 0.5 to three decimal places. Once the
        // callback runs, the value is 1.
        Lua("done = false UIProgressBarWrap.Anim_TweenSlider(wnd, bar, 1, 0, 0, 1, 1, function() done = true end)");
        PlayerLoop.Step(0.5f);
        Assert.Equal(0.5f, Control<UISprite>("Bar/Fill").fillAmount, 3);
        FramesUntil("done");
        Assert.Equal(1.0, Lua("return UIProgressBarWrap.GetValue(wnd, bar)"));
    }
}
