/*
 * Builds a small NGUI scene in code and drives it with fed mouse input and PlayerLoop steps. The
 * scene is a UI Root with an orthographic camera carrying UICamera, on a 1280x720 screen. The
 * tests cover event routing, root scaling, alpha, localization, atlas lookup, the GameKit helpers,
 * the Lua binders and the BasicTipWindow dialogs. MakeUI is where the UI tests start. MakeTipUI
 * adds AppMain on top of MakeUI and is paired with DropTipUI, which also removes the instance pool
 * AppMain keeps outside the root. Click is internal because the boot tests press the same dialog
 * button positions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using GameKit;
using SLua;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class NguiTests
{
    // The boot scene's UI: "UI Root" with a child "Camera" holding Camera and UICamera; 1280x720 pixels, 1 pixel = 1 unit.
    static GameObject MakeUI()
    {
        // The screen size is set before the first frame so the root is laid out for 1280x720;
        // local (0, 0) under the root lands on the screen centre (640, 360).
        Screen.width = 1280;
        Screen.height = 720;
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        Camera cam = Child(root, "Camera").AddComponent<Camera>();
        cam.orthographic = true;
        // A half-height of 1 makes the 720-pixel screen 2 world units tall, so UIRoot scales by
        // 2/720 and one local unit under it is one pixel.
        cam.orthographicSize = 1f;
        // The clip range -10..10 straddles z 0, where the camera and every widget made here sit.
        cam.nearClipPlane = -10f;
        cam.farClipPlane = 10f;
        cam.gameObject.AddComponent<UICamera>();
        // One frame runs so UIRoot has applied its scale before any test reads it or feeds input.
        PlayerLoop.Step();
        return root;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the new transform local, so positions set afterwards are pixels in
        // the parent's space.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static UIButton Button(GameObject parent, string name, float x, int depth)
    {
        GameObject go = Child(parent, name);
        // x is a pixel offset from the screen centre: at x 0 the collider covers screen x 590-690,
        // and at x 40 it covers 630-730.
        go.transform.localPosition = new Vector3(x, 0f, 0f);
        // Where colliders overlap, the sprite with the higher depth takes the hit.
        go.AddComponent<UISprite>().depth = depth;
        go.AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 0f);
        return go.AddComponent<UIButton>();
    }

    internal static void Click(float x, float y)
    {
        // A press and a release of button 0 at the same point are fed before a single frame, which
        // handles them as one click.
        Input.FeedMouse(new Vector2(x, y), 0, true);
        Input.FeedMouse(new Vector2(x, y), 0, false);
        PlayerLoop.Step();
    }

    // The boot scene's UI with AppMain started on it; its GameInit is not active yet, so nothing is fetched.
    static GameObject MakeTipUI()
    {
        GameObject root = MakeUI();
        GameObject init = Child(root, "GameInit");
        // GameInit is deactivated before it is added, so its own startup cannot run while AppMain
        // takes it as holder.
        init.SetActive(false);
        AppMain.InitializeApp(init.AddComponent<GameInit>());
        // AppMain finds the UI root by itself, so this confirms it picked the root just made.
        Assert.Same(root, AppMain.Instance.UIRoot.gameObject);
        return root;
    }

    static void DropTipUI(GameObject root)
    {
        Object.DestroyImmediate(root);
        // The instance pool lives outside the root, so destroying the root alone would leave the
        // pool in the scene.
        Object.DestroyImmediate(AppMain.Instance.InstancePoolRoot);
    }

    static Transform Part(BasicTipWindow win, string path)
    {
        return win.transform.Find(path);
    }

    /// <summary>
    /// Logs each message UICamera sends to the object under the pointer, with its argument, in the
    /// order they arrive; elsewhere it only hosts a coroutine.
    /// </summary>
    public class Recorder : MonoBehaviour
    {
        public List<string> log = new List<string>();
        void OnHover(bool over) { log.Add("Hover " + over); }
        void OnPress(bool down) { log.Add("Press " + down); }
        void OnSelect(bool selected) { log.Add("Select " + selected); }
        void OnDrag(Vector2 delta) { log.Add("Drag " + delta); }
        void OnClick() { log.Add("Click"); }
        void OnDoubleClick() { log.Add("DoubleClick"); }
    }

    [Fact]
    public void AClickRunsTheOnClickOfTheTopEnabledButtonUnderThePoint()
    {
        GameObject root = MakeUI();
        GameObject panel = Child(root, "Panel");
        panel.AddComponent<UIPanel>();
        UIButton back = Button(panel, "Back", 0f, 1);
        UIButton front = Button(panel, "Front", 40f, 2);
        List<string> clicked = new List<string>();
        EventDelegate.Add(back.onClick, () => clicked.Add("back"));
        EventDelegate.Add(front.onClick, () => clicked.Add("front"));

        // The click at 670 lies in both colliders and Front, at depth 2, takes it; the click at
        // 600 is over Back only; the click at 940 misses both.
        Click(670f, 360f);
        Click(600f, 360f);
        Click(940f, 360f);
        // The counters are lowered in reverse order so they end where they started; across the two
        // clicks made while they are raised, the assertion expects exactly one more 'back'.
        UICamera.IncRaycastDepressCount();
        Click(600f, 360f);
        UICamera.IncRaycastForceEnableCount();
        front.isEnabled = false;
        Click(670f, 360f);
        UICamera.DecRaycastForceEnableCount();
        UICamera.DecRaycastDepressCount();

        Assert.Equal(new[] { "front", "back", "back" }, clicked);
        Assert.Equal(UIButtonColor.State.Disabled, front.state);
        Object.DestroyImmediate(root);
    }

    [Fact]
    public void UICameraSendsHoverPressSelectDragClickAndDoubleClick()
    {
        GameObject root = MakeUI();
        // The target is a depth-0 button at the screen centre, directly under the root with no
        // panel, and the recorder sits on the same object.
        Recorder r = Button(root, "Target", 0f, 0).gameObject.AddComponent<Recorder>();

        // Moving over the collider with no button held gives only Hover True.
        Input.mousePosition = new Vector3(640f, 360f);
        PlayerLoop.Step();
        Input.FeedMouse(new Vector2(640f, 360f), 0, true);
        PlayerLoop.Step();
        // Moving 20 pixels with the button held gives one Drag of (20, 0); the release after that
        // drag logs Press False but no Click.
        Input.mousePosition = new Vector3(660f, 360f);
        PlayerLoop.Step();
        Input.FeedMouse(new Vector2(660f, 360f), 0, false);
        PlayerLoop.Step();
        // Selection stays on the target, so later presses log no further Select; the second click
        // right after the first also sends DoubleClick.
        Click(640f, 360f);
        Click(640f, 360f);

        Assert.Equal(new[] { "Hover True", "Press True", "Select True", "Drag (20.0, 0.0)", "Press False",
            "Press True", "Press False", "Click", "Press True", "Press False", "Click", "DoubleClick" }, r.log);
        Object.DestroyImmediate(root);
    }

    [Fact]
    public void PanelAlphaMultipliesIntoWidgetsAndTheRootFitsTheScreen()
    {
        GameObject root = MakeUI();
        // Constrained scaling with manualHeight 1080 fits 1080 units into the same 2 world units,
        // so the scale drops from 2/720 to 2/1080.
        Assert.Equal(2f / 720f, root.transform.localScale.y, 6);
        root.GetComponent<UIRoot>().scalingStyle = UIRoot.Scaling.Constrained;
        root.GetComponent<UIRoot>().manualHeight = 1080;
        PlayerLoop.Step();
        Assert.Equal(2f / 1080f, root.transform.localScale.y, 6);

        UIPanel panel = Child(root, "Panel").AddComponent<UIPanel>();
        UISprite sprite = Child(panel.gameObject, "Sprite").AddComponent<UISprite>();
        panel.alpha = 0.5f;
        sprite.alpha = 0.5f;
        // finalAlpha multiplies the widget's alpha by its panel's: 0.5 * 0.5 = 0.25.
        Assert.Equal(0.25f, sprite.finalAlpha);
        panel.MoveToUnderTopmost(10);
        Assert.Equal(UIRect.TopmostDepth - 10, panel.depth);
        Object.DestroyImmediate(root);
    }

    [Fact]
    public void BootStringTableGivesTheTextOrTheKey()
    {
        // A known key gives its boot text; an unknown key comes back as the key itself.
        Assert.Equal("确定", BootStringTable.Get("BtnOk"));
        Assert.True(BootStringTable.Exists("NetOvertime"));
        Assert.Equal("NoSuchKey", BootStringTable.Get("NoSuchKey"));
    }

    [Fact]
    public void LocalizedLabelShowsTheSelectedLanguage()
    {
        // The en data holds a '//' comment line and a backslash-n escape, which the label shows as
        // a real line break.
        Localization.Set("en", Encoding.UTF8.GetBytes("// menu\nTitle = Live\\nStage\nOnlyEn = x"));
        Localization.Set("ja", Encoding.UTF8.GetBytes("Title = ライブ"));
        Localization.language = "en";
        // 'fr' has no loaded data, and the label text shows that 'en' stays in effect.
        Localization.language = "fr";
        GameObject go = new GameObject("Title");
        LocalizedLabel loc = go.AddComponent<LocalizedLabel>();
        // key is a non-public field, so it is set by reflection before the label is filled.
        typeof(LocalizedLabel).GetField("key", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loc, "Title");
        loc.SetLocalizedStringToLabel();
        Assert.Equal("Live\nStage", go.GetComponent<UILabel>().text);

        Localization.language = "ja";
        loc.SetLocalizedStringToLabel();
        Assert.Equal("ライブ", go.GetComponent<UILabel>().text);
        // Under 'ja', a key defined only in 'en' gives null, with no fallback to another language.
        Assert.Null(Localization.Get("OnlyEn"));
        Object.DestroyImmediate(go);
    }

    [Fact]
    public void AtlasesAreRegisteredAndFoundByName()
    {
        UIAtlas atlas = new GameObject("CommonAtlas").AddComponent<UIAtlas>();
        UIAtlasUtil.AddAtlas(atlas);
        // Registering a second atlas under a name already taken does not replace the first one.
        UIAtlasUtil.AddAtlas(new GameObject("CommonAtlas").AddComponent<UIAtlas>());
        Assert.Same(atlas, UIAtlasUtil.GetAtlas("CommonAtlas"));
        Assert.Null(UIAtlasUtil.GetAtlas("Missing"));
    }

    [Fact]
    public void GameKitUtilitiesCreateFindAndSet()
    {
        GameObject parent = new GameObject("Parent");
        parent.layer = (int)SceneLayerID.UI;
        GameObject prefab = new GameObject("Item");
        prefab.transform.localPosition = new Vector3(5f, 6f, 0f);
        Child(prefab, "Deep").AddComponent<UILabel>();

        // The copy keeps the prefab's local position under the new parent, and false leaves it
        // inactive.
        GameObject item = GameObjectUtil.CreateGameObject(prefab, parent, false);
        Assert.Same(parent.transform, item.transform.parent);
        Assert.Equal(new Vector3(5f, 6f, 0f), item.transform.localPosition);
        Assert.False(item.activeSelf);
        // FindChild searches below the given transform at any depth; Deep is a grandchild, reached
        // through the copy.
        Transform deep = GameObjectUtil.FindChild(parent.transform, "Deep");
        Assert.Same(item.transform, deep.parent);
        Assert.Same(parent.transform, GameObjectUtil.FindParent(deep, "Parent"));

        // TrySetText turns the value into text (42 gives "42") and returns false for a null label.
        Assert.True(UIUtil.TrySetText(deep.GetComponent<UILabel>(), 42));
        Assert.Equal("42", deep.GetComponent<UILabel>().text);
        Assert.False(UIUtil.TrySetText(null, "x"));
        Assert.True(UIUtil.TrySetActive(item, true));
        Assert.True(item.activeInHierarchy);
        Object.DestroyImmediate(parent);
        Object.DestroyImmediate(prefab);
    }

    [Fact]
    public void LuaReachesLabelsEnumsAndBootStringsThroughTheBinders()
    {
        LuaSvr svr = new LuaSvr();
        UILabel label = new GameObject("Label").AddComponent<UILabel>();
        // The chunk returns a function so the label can be passed in; the label's fields,
        // BootStringTable and the enums all reach Lua through their binders.
        LuaFunction f = (LuaFunction)svr.luaState.doString(
            "return function(l) l.text = BootStringTable.Get('BtnRetry') l.width = 300 " +
            "return UILabel.Effect.Outline8, NGUIText.Alignment.Center, BasicTipWindowType.Ok_Cancel end");
        object[] r = (object[])f.call(label);
        Assert.Equal("重试", label.text);
        Assert.Equal(300, label.width);
        // Lua numbers come back as doubles, so the enum values are compared as 3.0, 2.0 and 4.0.
        Assert.Equal(new object[] { 3.0, 2.0, 4.0 }, r);
        svr.luaState.Close();
        Object.DestroyImmediate(label.gameObject);
    }

    [Theory]
    [InlineData(BasicTipWindowType.Ok, "BtnConfirm", "确定", null)]
    [InlineData(BasicTipWindowType.Retry_Ignore, "BtnOK", "重试", "忽略")]
    [InlineData(BasicTipWindowType.Relogin_QuitApp, "BtnOK", "重新登录", "退出游戏")]
    [InlineData(BasicTipWindowType.Ok_Cancel, "BtnOK", "确定", "取消")]
    public void TipDialogShowsItsTypesButtonsAndAClickOnOkRunsTheActionAndCloses(BasicTipWindowType type, string ok, string okText, string cancelText)
    {
        GameObject root = MakeTipUI();
        int okRuns = 0;
        // Null button texts leave each type's default labels, the ones in the data rows; only the
        // OK action is given.
        BasicTipWindow win = BasicTipWindow.ShowDialog(type, "Lost", "Error", null, null, () => okRuns++, null);
        Assert.Equal("Lost", Part(win, "LabelContent").GetComponent<UILabel>().text);
        Assert.Equal("Error", Part(win, "LabelTitle").GetComponent<UILabel>().text);
        Assert.Equal(okText, Part(win, ok + "/Label").GetComponent<UILabel>().text);
        // Ok alone uses the centred BtnConfirm, while the two-button types use BtnOK and show
        // BtnCancel.
        Assert.Equal(ok == "BtnConfirm", Part(win, "BtnConfirm").gameObject.activeSelf);
        Assert.Equal(cancelText != null, Part(win, "BtnCancel").gameObject.activeSelf);
        if (cancelText != null)
        {
            Assert.Equal(cancelText, Part(win, "BtnCancel/Label").GetComponent<UILabel>().text);
        }

        // Screen y 500 is above the button row, so this click must not run the action.
        Click(640f, 500f);
        Assert.Equal(0, okRuns);
        // The buttons sit at screen y 220: BtnConfirm at x 640, BtnOK at 490 and BtnCancel at 790.
        Click(ok == "BtnConfirm" ? 640f : 490f, 220f);
        Assert.Equal(1, okRuns);
        // Unity's == reports a destroyed object as null, so this checks that the click closed the
        // dialog.
        Assert.True(win == null);
        Assert.False(BasicTipWindow.hasAnyOpenDialog);
        DropTipUI(root);
    }

    [Fact]
    public void LuaShowsATipDialogWhoseCancelRunsTheLuaFunction()
    {
        GameObject root = MakeTipUI();
        LuaSvr svr = new LuaSvr();
        svr.luaState.doString("BasicTipWindowWrap.Show(BasicTipWindowType.Ok_Cancel, 'Buy?', 'Shop', 'Yes', 'No', " +
            "function() answer = 'yes' end, function() answer = 'no' end)");
        BasicTipWindow win = root.GetComponentInChildren<BasicTipWindow>();
        Assert.Equal("No", Part(win, "BtnCancel/Label").GetComponent<UILabel>().text);
        // x 790 is BtnCancel, so the second Lua function runs and sets the global answer.
        Click(790f, 220f);
        Assert.Equal("no", svr.luaState.doString("return answer"));
        Assert.True(win == null);
        svr.luaState.Close();
        DropTipUI(root);
    }

    [Fact]
    public void TheCoroutineDialogReportsTheOkClick()
    {
        GameObject root = MakeTipUI();
        // The coroutine form returns a handle to poll; while its dialog is open, a second request
        // gets -1.
        int h = BasicTipWindow.TryShowCoroutineDialog(BasicTipWindowType.Retry_QuitApp, BasicTipWindow.GetWWWErrorTip("404 Not Found"));
        Assert.Equal(-1, BasicTipWindow.TryShowCoroutineDialog(BasicTipWindowType.Ok, "second"));
        Assert.False(BasicTipWindow.IsOkClicked(h));
        Click(490f, 220f);
        // The click result stays readable from the handle after another dialog has opened.
        BasicTipWindow.ShowDialog(BasicTipWindowType.Ok, "Later", null, null, null, null, null);
        Assert.True(BasicTipWindow.IsOkClicked(h));
        Assert.False(BasicTipWindow.IsCancelClicked(h));
        Assert.True(BasicTipWindow.hasAnyOpenDialog);
        // HideDialog releases the handle and sets the caller's variable to -1 through ref.
        BasicTipWindow.HideDialog(ref h);
        Assert.Equal(-1, h);
        Click(640f, 220f);
        Assert.False(BasicTipWindow.hasAnyOpenDialog);

        // A dialog opened over the coroutine's and closed leaves the coroutine dialog's quit on cancel.
        h = BasicTipWindow.TryShowCoroutineDialog(BasicTipWindowType.Retry_QuitApp, "Lost");
        BasicTipWindow.ShowDialog(BasicTipWindowType.Ok, "Later", null, null, null, null, null);
        // 640 closes 'Later', and 790 is the coroutine dialog's cancel, which for Retry_QuitApp
        // also requests quit.
        Click(640f, 220f);
        Click(790f, 220f);
        Assert.True(BasicTipWindow.IsCancelClicked(h) && PlayerLoop.quitRequested);
        // The quit request is cleared so it does not carry into other tests.
        PlayerLoop.quitRequested = false;
        BasicTipWindow.HideDialog(ref h);
        DropTipUI(root);
    }

    [Fact]
    public void LuaLoadsALanguageFromABundleSelectsItAndGetsItsTexts()
    {
        // The bundle is a zip named .unity3d whose entry path names the language folder; the
        // process id keeps parallel runs apart.
        string file = Path.Combine(Path.GetTempPath(), "ngui-lang-" + Environment.ProcessId + ".unity3d");
        using (var zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
        using (var w = new StreamWriter(zip.CreateEntry("Assets/LiveData/lang/de/de.bytes").Open()))
        {
            // The value holds a backslash-n escape, which comes back as a line break.
            w.Write("Start = Los\\ngeht's");
        }
        LuaSvr svr = new LuaSvr();
        LuaFunction load = (LuaFunction)svr.luaState.doString("return function(r) GameLocalizationWrap.LoadLanguage('de', r, 'de') " +
            "GameLocalizationWrap.SelectLanguage('de') return GameLocalizationWrap.Get('Start'), GameLocalizationWrap.Get('Stop') end");
        AssetReference bundle = new AssetReference("lang/de", AssetResourceType.Unknown, new Uri(file).AbsoluteUri);
        bundle.StartWWW();
        object[] texts = null;
        GameObject holder = new GameObject("Loader");
        // Recorder only hosts the coroutine; the callback hands the loaded reference to Lua, which
        // loads 'de' from it, selects it and reads one known key and one unknown key.
        holder.AddComponent<Recorder>().StartCoroutine(AssetReference.CoroutineLoadAssetBundle(bundle, BasicTipWindowType.Ok,
            new AssetLoadContext(), (r, c) => texts = (object[])load.call(r)));
        // Frames run until the callback fills texts or 5 s pass; the 1 ms sleep leaves time for
        // the file read.
        for (DateTime end = DateTime.Now.AddSeconds(5); texts == null && DateTime.Now < end; System.Threading.Thread.Sleep(1))
        {
            PlayerLoop.Step();
        }
        // A missing key comes back as 'miss ' followed by the key.
        Assert.Equal(new object[] { "Los\ngeht's", "miss Stop" }, texts);
        Assert.True(GameLocalizationWrap.LoadEnded);
        svr.luaState.Close();
        Object.DestroyImmediate(holder);
        File.Delete(file);
    }
}
