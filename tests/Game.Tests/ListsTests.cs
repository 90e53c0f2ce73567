/*
 * Builds NGUI widgets from JSON prefabs inside the booted app and drives them the way a player
 * would. Make writes the JSON into a bundle, loads it with AssetBundle, adds an instance under the
 * UI root on the UI layer and steps a frame. Clicks and drags go through NguiTests and
 * WindowsTests in screen pixels, so screen (640, 360) is UI (0, 0) and screen (840, 160) is UI
 * (200, -200). MakeList, Fill, Focused and CentreOn build on Make for the scroll view tests, and
 * Lua functions made with doString record what the widgets report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameKit;
using SLua;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ListsTests : IDisposable
{
    /// <summary>
    /// A 100x60 sprite with a collider of the same size, so a click on its centre hits it.
    /// </summary>
    const string Button = @"{ ""type"": ""UISprite"", ""mWidth"": 100, ""mHeight"": 60 }, { ""type"": ""BoxCollider"", ""size"": [ 100, 60, 0 ] }";

    readonly LuaState lua;
    readonly GameInit init;

    // The booted app with its UI camera (1280x720 pixels, 1 pixel = 1 unit, the screen's centre at the UI root's origin).
    public ListsTests()
    {
        // xUnit creates a new instance for every test, so each test boots here and is cleared in
        // Dispose.
        lua = WindowsTests.Boot("ui/lists", "Lists", @"{ ""name"": ""Lists"" }", out init);
        PlayerLoop.Step();
    }

    public void Dispose()
    {
        WindowsTests.ClearScene();
        PlayerLoop.Step();
    }

    // An instance of the prefab written as JSON under the UI root, on the UI camera's layer, after its first frame.
    static GameObject Make(string json)
    {
        // Every Make rewrites the same bundle file. The prefab is read straight from the file with
        // AssetBundle, without AssetManager.
        string file = Path.Combine(Application.streamingAssetsPath, "unity", "ui", "liststest.unity3d");
        AssetsTests.Bundle(file, AssetsTests.Entry("ui/liststest", "Test.prefab", json));
        AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(File.ReadAllBytes(file));
        GameObject go = NGUITools.AddChild(AppMain.Instance.UIRoot.gameObject, (GameObject)bundle.LoadAsset("Test"));
        // The true argument includes inactive descendants, so the hidden templates are on the UI
        // layer too.
        foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = (int)SceneLayerID.UI;
        }
        PlayerLoop.Step();
        return go;
    }

    static GameObject Find(GameObject go, string path)
    {
        return go.transform.Find(path).gameObject;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Step();
        }
    }

    [Fact]
    public void ASwitchSetsAndReportsItsValueAndAClickTurnsIt()
    {
        GameObject go = Make(@"{ ""name"": ""Switch"", ""components"": [ " + Button + @",
            { ""type"": ""GKUISwitch"", ""onBackground"": { ""ref"": ""On"" }, ""offBackground"": { ""ref"": ""Off"" } } ],
            ""children"": [ { ""name"": ""On"", ""components"": [ { ""type"": ""UISprite"" } ] },
                { ""name"": ""Off"", ""components"": [ { ""type"": ""UISprite"" } ] } ] }");
        GKUISwitch sw = go.GetComponent<GKUISwitch>();
        List<bool> reported = new List<bool>();
        sw.Initialize(reported.Add);
        // Setting the value from code reports false as well, so reported gets false here and true
        // from the click.
        sw.CurrentValue = false;
        Assert.False(Find(go, "On").activeSelf);
        Assert.True(Find(go, "Off").activeSelf);
        NguiTests.Click(640f, 360f);
        Assert.True(sw.CurrentValue);
        Assert.True(Find(go, "On").activeSelf);
        Assert.Equal(new[] { false, true }, reported);
    }

    [Fact]
    public void AMovieIsPlayedByTheDeviceOnTheMainThreadAndThenCallsBack()
    {
        GKUIMovie movie = Make(@"{ ""name"": ""Movie"", ""components"": [ { ""type"": ""GKUIMovie"", ""fileName"": ""op.mp4"" } ] }").GetComponent<GKUIMovie>();
        // The movie playback is checked through the line it writes to the console, so Console.Out
        // is captured. It is restored in finally so a failing test does not leave later tests
        // writing into the StringWriter.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        bool done = false;
        Console.SetOut(output);
        try
        {
            // The callback does not run inside Play. The loop steps at most 500 frames with 1 ms
            // sleeps until the playback finishes and calls back.
            movie.Play(true, () => done = true);
            Assert.False(done);
            for (int i = 0; i < 500 && !done; i++)
            {
                PlayerLoop.Step();
                Thread.Sleep(1);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.True(done);
        Assert.Contains("played movie op.mp4 (CancelOnInput, AspectFit)", output.ToString());
    }

    [Fact]
    public void ANavigationGroupKeepsOneButtonSelectedAndStylesTheButtonsByType()
    {
        string buttons = "";
        // Buttons B1 to B3 sit at x = (id - 2) * 200, that is -200, 0 and 200. Each has a Label
        // child referenced as B<id>/Label.
        for (int id = 1; id <= 3; id++)
        {
            buttons += (id > 1 ? "," : "") + @"{ ""name"": ""B" + id + @""", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ " + (id - 2) * 200 + @", 0, 0 ] },
                " + Button + @", { ""type"": ""GKUINavigationButton"", ""ID"": " + id + @", ""CanSelected"": true, ""label"": { ""ref"": ""B" + id + @"/Label"" } } ],
                ""children"": [ { ""name"": ""Label"", ""components"": [ { ""type"": ""UILabel"" } ] } ] }";
        }
        GameObject go = Make(@"{ ""name"": ""Nav"", ""components"": [ { ""type"": ""GKUINavigationGroup"",
            ""NavigationList"": [ { ""ref"": ""B1"" }, { ""ref"": ""B2"" }, { ""ref"": ""B3"" } ] } ], ""children"": [ " + buttons + " ] }");
        GKUINavigationGroup group = go.GetComponent<GKUINavigationGroup>();
        // A Lua function that appends each reported id to the global table picked.
        group.Callabck = (LuaFunction)lua.doString("picked = {} return function(id) table.insert(picked, id) end");
        // Selecting from code styles B2 yellow with an outlined label and the others white. It
        // does not call back: after the click below, picked holds only 3.
        group.Select(2);
        Assert.Equal(2, group.GetSelectedId());
        Assert.Equal("9s_btn_square_yellow", Find(go, "B2").GetComponent<UISprite>().spriteName);
        Assert.Equal(UILabel.Effect.Outline8, Find(go, "B2/Label").GetComponent<UILabel>().effectStyle);
        Assert.Equal("9s_btn_square_white", Find(go, "B1").GetComponent<UISprite>().spriteName);

        // Screen x 840 is UI x 200, which is B3.
        NguiTests.Click(840f, 360f);
        Assert.Equal(3, group.GetSelectedId());
        Assert.Equal("9s_btn_square_white", Find(go, "B2").GetComponent<UISprite>().spriteName);
        Assert.Equal("3", lua.doString("return table.concat(picked, ',')"));

        // Disabling B1 turns it gray. A click on it (screen x 440 is UI x -200) changes neither
        // the selection nor picked.
        group.SetEnabled(1, false);
        Assert.Equal("9s_btn_square_gray", Find(go, "B1").GetComponent<UISprite>().spriteName);
        NguiTests.Click(440f, 360f);
        Assert.Equal(3, group.GetSelectedId());
        Assert.Equal("3", lua.doString("return table.concat(picked, ',')"));
    }

    [Fact]
    public void ATabManagerSelectsTabsByButtonByIdAndBySwipe()
    {
        string tabs = "", contents = "";
        for (int i = 0; i < 3; i++)
        {
            // Tab buttons sit at y -200 with x -200, 0 and 200, following (i - 1) * 200.
            tabs += (i > 0 ? "," : "") + @"{ ""name"": ""T" + i + @""", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ " + (i - 1) * 200 + @", -200, 0 ] }, " + Button + " ] }";
            // All contents share the spot (0, 100) as 400x200 swipeable areas, and only the
            // selected one is active.
            contents += (i > 0 ? "," : "") + @"{ ""name"": ""C" + i + @""", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ 0, 100, 0 ] },
                { ""type"": ""UISprite"", ""mWidth"": 400, ""mHeight"": 200 }, { ""type"": ""BoxCollider"", ""size"": [ 400, 200, 0 ] }, { ""type"": ""SwipeEventListener"" } ] }";
        }
        GameObject go = Make(@"{ ""name"": ""Tabs"", ""components"": [ { ""type"": ""GKTabManager"", ""ButtonContainer"": { ""ref"": ""Buttons"" },
            ""ContentContainer"": { ""ref"": ""Contents"" }, ""TopContainer"": { ""ref"": ""Top"" }, ""BtnNext"": { ""ref"": ""Next"" }, ""BtnPrev"": { ""ref"": ""Prev"" },
            ""TabButtonList"": [ { ""ref"": ""Buttons/T0"" }, { ""ref"": ""Buttons/T1"" }, { ""ref"": ""Buttons/T2"" } ],
            ""TabContentList"": [ { ""ref"": ""Contents/C0"" }, { ""ref"": ""Contents/C1"" }, { ""ref"": ""Contents/C2"" } ] } ],
            ""children"": [ { ""name"": ""Buttons"", ""children"": [ " + tabs + @" ] }, { ""name"": ""Top"" }, { ""name"": ""Contents"", ""children"": [ " + contents + @" ] },
                { ""name"": ""Next"", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ 500, 0, 0 ] }, " + Button + @", { ""type"": ""UIButton"" } ] },
                { ""name"": ""Prev"", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ -500, 0, 0 ] }, " + Button + @", { ""type"": ""UIButton"" } ] } ] }");
        Transform top = go.transform.Find("Top");
        // The selected tab is the single child moved under Top. The digit after T in its name is
        // the index, and -1 means Top does not hold exactly one child.
        Func<int> selected = () => top.childCount == 1 ? top.GetChild(0).name[1] - '0' : -1;
        Action<int> shown = i =>
        {
            Assert.Equal(i, selected());
            for (int c = 0; c < 3; c++)
            {
                Assert.Equal(c == i, Find(go, "Contents/C" + c).activeSelf);
            }
        };
        shown(0);
        // Prev is hidden while the first tab is selected.
        Assert.False(Find(go, "Prev").activeSelf);

        go.GetComponent<GKTabManager>().SelectByButtonId(2);
        shown(2);
        // T0 is back under Buttons once another tab is selected, so only the current button sits
        // under Top.
        Assert.Equal("Buttons", go.transform.Find("Buttons/T0").parent.name);

        // Screen (640, 160) is UI (0, -200), which is T1.
        NguiTests.Click(640f, 160f);
        shown(1);

        // A 100 px drag to the left over the content at UI y 100 moves on to the next tab, and the
        // reverse drag moves back.
        WindowsTests.Drag(640f, 460f, 540f, 460f);
        shown(2);
        WindowsTests.Drag(540f, 460f, 640f, 460f);
        shown(1);

        // Screen x 1140 is UI x 500, the Next button.
        NguiTests.Click(1140f, 360f);
        shown(2);
    }

    [Fact]
    public void ASchoolScrollViewKeepsItsBoundsUntilRecalculatedOrSet()
    {
        // The 2000x1000 map under the scroll view gives the first bounds.
        GameObject go = Make(@"{ ""name"": ""School"", ""components"": [ { ""type"": ""UIPanel"" }, { ""type"": ""SchoolScrollView"" } ],
            ""children"": [ { ""name"": ""Map"", ""components"": [ { ""type"": ""UISprite"", ""mWidth"": 2000, ""mHeight"": 1000 } ] } ] }");
        SchoolScrollView view = go.GetComponent<SchoolScrollView>();
        Assert.Equal(new Vector3(2000f, 1000f, 0f), view.bounds.size);

        // After widening the map to 3000, ResetPosition still keeps the old 2000 bounds; only
        // ReCalculateBuounds picks up the new size.
        Find(go, "Map").GetComponent<UISprite>().width = 3000;
        view.ResetPosition();
        Assert.Equal(new Vector3(2000f, 1000f, 0f), view.bounds.size);
        view.ReCalculateBuounds();
        Assert.Equal(new Vector3(3000f, 1000f, 0f), view.bounds.size);

        // The explicit edges replace the bounds, so x runs from -800 to 900 and y from -400 to
        // 300.
        view.SetBoundsWidth(-800f, 900f);
        view.SetBoundsHeight(300f, -400f);
        Assert.Equal(new Vector3(-800f, -400f, 0f), view.bounds.min);
        Assert.Equal(new Vector3(900f, 300f, 0f), view.bounds.max);
    }

    // A tree node: a 300-wide widget hanging down from its top, clickable.
    static string Node(string name, string kind, int height, string children)
    {
        // The collider's centre is at -height / 2, so with the Top pivot it covers the widget
        // hanging below the node's origin. Height 40 gives a centre y of -20.
        return @"{ ""name"": """ + name + @""", ""components"": [ { ""type"": ""UISprite"", ""mPivot"": ""Top"", ""mWidth"": 300, ""mHeight"": " + height + @" },
            { ""type"": ""BoxCollider"", ""center"": [ 0, " + -height / 2 + @", 0 ], ""size"": [ 300, " + height + @", 0 ] }, { ""type"": """ + kind + @""" } ],
            ""children"": [ " + children + " ] }";
    }

    [Fact]
    public void ACustomTreeExpandsAndCollapsesItsNodesAndRelaysTheRest()
    {
        // A expands and holds A1 and A2, and A2 expands in turn and holds A2a. B slides in and
        // holds B1, B2 and a 40-high Background. C is a leaf.
        string a = Node("A", "GKUICustomTreeNodeExpand", 40, Node("A1", "GKUICustomTreeNode", 30, "") + "," + Node("A2", "GKUICustomTreeNodeExpand", 30, Node("A2a", "GKUICustomTreeNode", 30, "")));
        string b = Node("B", "GKUICustomTreeNodeSlideIn", 40, Node("B1", "GKUICustomTreeNode", 30, "") + "," + Node("B2", "GKUICustomTreeNode", 30, "")
            + @", { ""name"": ""Background"", ""components"": [ { ""type"": ""UISprite"", ""mPivot"": ""Top"", ""mWidth"": 300, ""mHeight"": 40 } ] }");
        GameObject go = Make(@"{ ""name"": ""Tree"", ""components"": [ { ""type"": ""UIWidget"", ""mWidth"": 400, ""mHeight"": 300 }, { ""type"": ""GKUICustomTree"" } ],
            ""children"": [ { ""name"": ""GKUICustomTreeScrollPanel"", ""components"": [ { ""type"": ""UIPanel"", ""mClipping"": ""SoftClip"", ""mClipRange"": [ 0, -150, 400, 300 ] },
                { ""type"": ""UIScrollView"", ""movement"": ""Vertical"" } ],
                ""children"": [ { ""name"": ""GKUICustomTreeNodeRoot"", ""components"": [ { ""type"": ""UIWidget"", ""mPivot"": ""Top"" }, { ""type"": ""GKUICustomTreeNodeRoot"" } ],
                    ""children"": [ " + a + "," + b + "," + Node("C", "GKUICustomTreeNode", 40, "") + " ] } ] } ] }");
        GKUICustomTree tree = go.GetComponent<GKUICustomTree>();
        Transform root = go.transform.Find("GKUICustomTreeScrollPanel/GKUICustomTreeNodeRoot");
        Func<string, float> y = path => root.Find(path).localPosition.y;
        tree.RebuildTree();
        // Siblings sit 2 apart: C is 42 below B, that is B's height of 40 plus 2.
        Assert.Equal(new[] { -4f, -150f, -192f, -34f }, new[] { y("A"), y("B"), y("C"), y("A/A2/A2a") });
        Assert.False(root.Find("A/A1").gameObject.activeSelf);

        // Screen y 336 is UI y -24, the middle of A's 40-high collider that runs from -4 to -44.
        // The 40 frames let the expansion finish.
        NguiTests.Click(640f, 336f);
        Frames(40);
        Assert.True(root.Find("A/A1").gameObject.activeSelf);
        // A2 is 32 below A1, that is A1's height of 30 plus 2.
        Assert.Equal(new[] { -44f, -76f, -150f }, new[] { y("A/A1"), y("A/A2"), y("B") });
        // This collapses A with no frames stepped, and A2 is hidden at once.
        root.Find("A").GetComponent<GKUICustomTreeNode>().SetCollapsed(true, false);
        Assert.False(root.Find("A/A2").gameObject.activeSelf);

        GKUICustomTreeNode nodeB = root.Find("B").GetComponent<GKUICustomTreeNode>();
        // With true, B's children slide in from the right: B1 starts at x 420 and after 60 frames
        // rests at x 0, 42 below B.
        nodeB.SetCollapsed(false, true);
        Assert.Equal(420f, root.Find("B/B1").localPosition.x);
        Frames(60);
        Assert.Equal(new Vector3(0f, -42f, 0f), root.Find("B/B1").localPosition);
        Assert.Equal(new[] { -74f, -262f }, new[] { y("B/B2"), y("C") });
        // The Background grows to 108 to cover the expanded children and returns to 40 when B
        // collapses; C moves back to -192 at the same time.
        Assert.Equal(108, root.Find("B/Background").GetComponent<UIWidget>().height);
        nodeB.SetCollapsed(true, false);
        Assert.Equal(-192f, y("C"));
        Assert.Equal(40, root.Find("B/Background").GetComponent<UIWidget>().height);
    }

    // A list: a 600x200 clipped scroll view ("View") moving horizontally or vertically, run by the EX kind with its fields, with a guide
    // ("Guide") below; inactive templates: a 200x100 item with a label by key, a grid sorted along x, a wrap content and a guide dot.
    static GKUIScrollView MakeList(string kind, string fields, string movement = "Horizontal", string viewChildren = "", string paging = "true")
    {
        // The fields string is appended straight after IsPaging's value, so it must begin with a
        // comma. The Wrap template is UIWrapContentCustom for vertical lists and UIWrapContent
        // otherwise.
        GameObject go = Make(@"{ ""name"": ""List"", ""children"": [
            { ""name"": ""View"", ""components"": [ { ""type"": ""UIPanel"", ""mClipping"": ""SoftClip"", ""mClipRange"": [ 0, 0, 600, 200 ] },
                { ""type"": ""UIScrollView"", ""movement"": """ + movement + @""" },
                { ""type"": """ + kind + @""", ""mScrollViewItemPrefab"": { ""ref"": ""Templates/Item"" }, ""pageGuide"": { ""ref"": ""Guide"" }, ""IsPaging"": " + paging + fields + @" },
                { ""type"": ""GameKit.GKUIScrollView"", ""mScrollView"": { ""ref"": ""View"" }, ""mEx_scrollView"": { ""ref"": ""View"" } } ], ""children"": [ " + viewChildren + @" ] },
            { ""name"": ""Guide"", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ 0, -150, 0 ] },
                { ""type"": ""PageGuide"", ""guidePointPrefab"": { ""ref"": ""Templates/Point"" } } ] },
            { ""name"": ""Templates"", ""active"": false, ""children"": [
                { ""name"": ""Item"", ""components"": [ { ""type"": ""UISprite"", ""mWidth"": 200, ""mHeight"": 100 }, { ""type"": ""BoxCollider"", ""size"": [ 200, 100, 0 ] },
                    { ""type"": ""UIDragScrollView"" }, { ""type"": ""ScrollViewItem"" }, { ""type"": ""ControllerTable"", ""keys"": [ ""title"" ], ""values"": [ { ""ref"": ""Templates/Item/Title"" } ] } ],
                    ""children"": [ { ""name"": ""Title"", ""components"": [ { ""type"": ""UILabel"" } ] } ] },
                { ""name"": ""Grid"", ""components"": [ { ""type"": ""UIGrid"", ""sorting"": ""Horizontal"" } ] },
                { ""name"": ""Wrap"", ""components"": [ { ""type"": """ + (movement == "Vertical" ? "UIWrapContentCustom" : "UIWrapContent") + @""" } ] },
                { ""name"": ""Point"", ""components"": [ { ""type"": ""PageGuidePoint"", ""focusPageSprite"": { ""ref"": ""Templates/Point/On"" }, ""unFocusPageSprite"": { ""ref"": ""Templates/Point/Off"" } } ],
                    ""children"": [ { ""name"": ""On"", ""components"": [ { ""type"": ""UISprite"", ""mWidth"": 10, ""mHeight"": 10 } ] }, { ""name"": ""Off"", ""components"": [ { ""type"": ""UISprite"" } ] } ] } ] } ] }");
        return Find(go, "View").GetComponent<GKUIScrollView>();
    }

    // The list filled with items 1..count, 10 apart, after two frames.
    static List<ScrollViewItem> Fill(GKUIScrollView list, int count)
    {
        List<ScrollViewItem> items = new List<ScrollViewItem>();
        for (int id = 1; id <= count; id++)
        {
            items.Add(list.CreateScrollViewItem(id));
        }
        // The asserts below see items 210 apart along the movement axis: 200 wide plus the 10
        // passed here.
        list.Initialize(items, 10);
        Frames(2);
        return items;
    }

    // The guide dot that is focused.
    static int Focused(GKUIScrollView list)
    {
        Transform guide = list.transform.parent.Find("Guide");
        for (int i = 0; i < guide.childCount; i++)
        {
            // A dot is focused when its On child is active. Dots count from 0 while item ids count
            // from 1.
            if (guide.GetChild(i).Find("On").gameObject.activeSelf)
            {
                return i;
            }
        }
        return -1;
    }

    // Centres the list on the item: after the spring it is the centre item, reported to a Lua callback.
    void CentreOn(GKUIScrollView list, ScrollViewItem item)
    {
        // Lua records every centred id in the global table centred. Its last entry, a Lua number
        // read back as a double, must be the item's id.
        list.SetOnCenterCallback((LuaFunction)lua.doString("centred = {} return function(id) table.insert(centred, id) end"));
        list.MakeCenter(item);
        // The 60 frames let the centring spring settle.
        Frames(60);
        Assert.Equal(item.ItemId, list.CurrentCenterItem.ItemId);
        Assert.Equal((double)item.ItemId, lua.doString("return centred[#centred]"));
    }

    [Fact]
    public void ANormalListFillsScrollsCentresSelectsAndRemovesItsItems()
    {
        GKUIScrollView list = MakeList("EX_ScrollViewNormal", @", ""GridPrefab"": { ""ref"": ""Templates/Grid"" }");
        List<ScrollViewItem> items = Fill(list, 5);
        Assert.Equal(new[] { 0f, 210f, 420f, 630f, 840f }, items.ConvertAll(i => i.transform.localPosition.x));
        Assert.Equal(2, list.CurrentCenterItem.ItemId);
        // Dot 1 is the second dot, which belongs to item 2.
        Assert.Equal(1, Focused(list));

        // Moving the content 210 to the left, one item's step, makes item 3 the centre.
        list.MoveRelative(new Vector3(-210f, 0f, 0f));
        Assert.Equal(3, list.CurrentCenterItem.ItemId);
        Assert.Equal(4, list.GetNextItem().ItemId);
        Assert.Equal(2, list.GetPreviousItem().ItemId);

        CentreOn(list, items[3]);
        Assert.Equal(3, Focused(list));

        // A 200 px drag to the left from item 4 springs on to item 5, which the Lua callback also
        // reports.
        WindowsTests.Drag(640f, 360f, 440f, 360f);
        Frames(60);
        Assert.Equal(5, list.CurrentCenterItem.ItemId);
        Assert.Equal(5.0, lua.doString("return centred[#centred]"));

        // Setting IsSelected and calling SwitchSelected both select an item. GetSelectedData
        // returns a Lua table of the ids 2 and 5.
        items[1].IsSelected = true;
        items[4].SwitchSelected();
        LuaTable selected = list.GetSelectedData();
        Assert.Equal("2,5", ((LuaFunction)lua.doString("return function(t) return table.concat(t, ',') end")).call(selected));

        // RemoveItem takes an id, not an index: 1, 2, 4 and 5 remain. The caller destroys the
        // returned item, and the rest close up to x 0 through 630.
        ScrollViewItem removed = list.RemoveItem(3);
        Object.Destroy(removed.gameObject);
        Frames(60);
        Assert.Equal(new[] { 1, 2, 4, 5 }, list.Items.ConvertAll(i => i.ItemId));
        Assert.Equal(new[] { 0f, 210f, 420f, 630f }, list.Items.ConvertAll(i => i.transform.localPosition.x));

        Object.Destroy(list.transform.parent.gameObject);
        // A second list, without paging, checks where the content springs back after a drag past
        // its last item.
        GKUIScrollView plain = MakeList("EX_ScrollViewNormal", @", ""GridPrefab"": { ""ref"": ""Templates/Grid"" }", paging: "false");
        Fill(plain, 5);
        Object.Destroy(plain.RemoveItem(3).gameObject);
        Frames(60);
        // A 400 px drag to the left pushes past the end of the four items.
        WindowsTests.Drag(640f, 360f, 240f, 360f);
        Frames(60);
        // Sprung back past the right end, the last item's right edge is the view's right edge.
        Assert.Equal(plain.GetComponent<UIPanel>().clipOffset.x + 300f, plain.transform.InverseTransformPoint(plain.Items[3].transform.position).x + 100f, 3);
    }

    [Fact]
    public void ANormalListShowsOnePageOfItemsAtATime()
    {
        // With 2 items per page over 5 items there are 3 pages, and the label shows current/total.
        GKUIScrollView list = MakeList("EX_ScrollViewNormal", @", ""GridPrefab"": { ""ref"": ""Templates/Grid"" }, ""pager"": { ""ref"": ""View/Pager"" }",
            viewChildren: @"{ ""name"": ""Pager"", ""components"": [ { ""type"": ""UILabel"" }, { ""type"": ""LocalizedLabel"" },
                { ""type"": ""Pager"", ""currentPageLabel"": { ""ref"": ""View/Pager"" }, ""itemCountPerPage"": 2 } ] }");
        Pager pager = list.transform.Find("Pager").GetComponent<Pager>();
        List<ScrollViewItem> items = Fill(list, 5);
        Assert.Equal("1/3", pager.GetComponent<UILabel>().text);
        pager.GoNextPage();
        Assert.Equal("2/3", pager.GetComponent<UILabel>().text);
        // Page 2 shows only items 3 and 4, laid out again from x 0 and 210.
        Assert.Equal(new[] { false, false, true, true, false }, items.ConvertAll(i => i.gameObject.activeSelf));
        Assert.Equal(new[] { 0f, 210f }, new[] { items[2].transform.localPosition.x, items[3].transform.localPosition.x });
        // Two more GoNextPage calls leave the pager on 3/3, the last page.
        pager.GoNextPage();
        pager.GoNextPage();
        Assert.Equal("3/3", pager.GetComponent<UILabel>().text);
        Assert.True(items[4].gameObject.activeSelf);
        pager.GoPreviousPage();
        Assert.Equal("2/3", pager.GetComponent<UILabel>().text);
    }

    [Fact]
    public void AnEndlessListPlacesItsItemsInSlotsCullsThoseOutOfViewCentresAndRemoves()
    {
        GKUIScrollView list = MakeList("EX_ScrollViewEndless", @", ""WrapContentPrefab"": { ""ref"": ""Templates/Wrap"" }");
        List<ScrollViewItem> items = Fill(list, 5);
        // Slots start one step further out here than in the normal list. The panel's left corner
        // is at 110, the first item's left edge (210 minus half its 200 width).
        Assert.Equal(new[] { 210f, 420f, 630f, 840f, 1050f }, items.ConvertAll(i => i.transform.localPosition.x));
        Assert.Equal(110f, list.ScrollView.panel.localCorners[0].x, 3);
        // Culling leaves the fifth item, at 1050, inactive.
        Assert.Equal(new[] { true, true, true, true, false }, items.ConvertAll(i => i.gameObject.activeSelf));
        Assert.Equal(2, list.CurrentCenterItem.ItemId);

        // Moving 420 to the left, two steps, centres item 4 and brings item 5 back into view.
        list.MoveRelative(new Vector3(-420f, 0f, 0f));
        Frames(1);
        Assert.Equal(4, list.CurrentCenterItem.ItemId);
        Assert.True(items[4].gameObject.activeSelf);

        CentreOn(list, items[4]);
        Assert.Equal(4, Focused(list));

        // RemoveItemList also takes ids. The remaining four items close up into slots from 210,
        // and the wrap's maxIndex drops to 3 (indexes 0 to 3).
        List<ScrollViewItem> removed = list.RemoveItemList(new List<int> { 2 });
        Object.Destroy(removed[0].gameObject);
        Assert.Equal(new[] { 1, 3, 4, 5 }, list.Items.ConvertAll(i => i.ItemId));
        Assert.Equal(new[] { 210f, 420f, 630f, 840f }, list.Items.ConvertAll(i => i.transform.localPosition.x));
        Assert.Equal(3, ((EX_ScrollViewEndless)list.ExScrollView).WrapContent.maxIndex);
    }

    [Fact]
    public void EndlessListsCentreOnlyItemsInTheIndexRangeAndWrapOnlyIntoIt()
    {
        GKUIScrollView endless = MakeList("EX_ScrollViewEndless", @", ""WrapContentPrefab"": { ""ref"": ""Templates/Wrap"" }");
        List<ScrollViewItem> items = Fill(endless, 5);
        UIWrapContent wrap = ((EX_ScrollViewEndless)endless.ExScrollView).WrapContent;
        // Moving 850 to the left goes past four steps (840), so item 5 is the centre.
        endless.MoveRelative(new Vector3(-850f, 0f, 0f));
        Assert.Equal(5, endless.CurrentCenterItem.ItemId);
        // With maxIndex 3, UnableOverRangeItems hides item 5 (index 4), and the centre falls back
        // to item 4.
        wrap.maxIndex = 3;
        wrap.UnableOverRangeItems();
        Assert.False(items[4].gameObject.activeSelf);
        Assert.Equal(4, endless.CurrentCenterItem.ItemId);
        wrap.minIndex = wrap.maxIndex = 2;
        Assert.Equal(5, endless.CurrentCenterItem.ItemId);

        GKUIScrollView custom = MakeList("EX_ScrollViewEndlessCustom", @", ""WrapContentPrefab"": { ""ref"": ""Templates/Wrap"" }");
        Fill(custom, 5);
        ((EX_ScrollViewEndless)custom.ExScrollView).WrapContent.minIndex = ((EX_ScrollViewEndless)custom.ExScrollView).WrapContent.maxIndex = 2;
        Assert.Equal(3, custom.CurrentCenterItem.ItemId);

        // Three children re-used over slots 0..5: those left behind jump ahead while their new slot is in range.
        wrap.minIndex = 0;
        wrap.maxIndex = 5;
        // The list is refilled with three items, and the wrap is fetched again afterwards.
        endless.Clear();
        Fill(endless, 3);
        wrap = ((EX_ScrollViewEndless)endless.ExScrollView).WrapContent;
        wrap.maxIndex = 5;
        List<int> shown = new List<int>();
        // onInitializeItem receives the real index each time a child takes a new slot, and shown
        // collects them.
        wrap.onInitializeItem = (go, wrapIndex, realIndex) => shown.Add(realIndex);
        // Ten steps of 210 to the left: the reused children take the real indexes 3, 4 and 5 once
        // each and go no further than maxIndex 5.
        for (int i = 0; i < 10; i++)
        {
            endless.MoveRelative(new Vector3(-210f, 0f, 0f));
            Frames(1);
        }
        Assert.Equal(new[] { 3, 4, 5 }, shown);
        Assert.True(endless.ScrollView.restrictWithinPanel);
    }

    [Fact]
    public void AVerticalCustomWrapShowsOnlyTheItemsInItsRange()
    {
        GKUIScrollView list = MakeList("EX_ScrollViewEndless", @", ""WrapContentPrefab"": { ""ref"": ""Templates/Wrap"" }", "Vertical");
        List<ScrollViewItem> items = Fill(list, 3);
        // The vertical slots are 110 apart (100 high plus 10). The panel's bottom corner at 60 is
        // the first item's bottom edge (110 - 50).
        Assert.Equal(new[] { 110f, 220f, 330f }, items.ConvertAll(i => i.transform.localPosition.y));
        Assert.Equal(60f, list.ScrollView.panel.localCorners[0].y, 3);
        Assert.Equal(new[] { true, true, true }, items.ConvertAll(i => i.gameObject.activeSelf));
        list.MoveRelative(new Vector3(0f, -220f, 0f));
        Frames(1);
        // Moving 220 down, two steps, culls the first item. restrictWithinPanel is still off at
        // this point.
        Assert.Equal(new[] { false, true, true }, items.ConvertAll(i => i.gameObject.activeSelf));
        Assert.False(list.ScrollView.restrictWithinPanel);

        UIWrapContent wrap = ((EX_ScrollViewEndless)list.ExScrollView).WrapContent;
        // Index 0 stays culled by the scroll and index 2 is now out of range, so only item 2
        // shows. restrictWithinPanel is turned on as well.
        wrap.maxIndex = 1;
        wrap.WrapContent();
        Assert.Equal(new[] { false, true, false }, items.ConvertAll(i => i.gameObject.activeSelf));
        Assert.True(list.ScrollView.restrictWithinPanel);

        // Lua's table of sort keys by item id orders the slots along y.
        list.ResetPosition((LuaTable)lua.doString("return { 300, 100, 200 }"));
        // The keys are 300, 100 and 200 for ids 1, 2 and 3. In ascending order that is 2, 3, 1, so
        // item 2 takes slot 110, item 3 slot 220 and item 1 slot 330.
        Assert.Equal(new[] { 330f, 110f, 220f }, items.ConvertAll(i => i.transform.localPosition.y));
        // The animated and to-old variants also end at the sorted slots with no frames stepped.
        // Keys 200, 300, 100 order the ids 3, 1, 2.
        list.ResetPositionAnimate((LuaTable)lua.doString("return { 200, 300, 100 }"));
        Assert.Equal(new[] { 220f, 330f, 110f }, items.ConvertAll(i => i.transform.localPosition.y));
        list.ResetPositionToOld((LuaTable)lua.doString("return { 100, 300, 200 }"));
        Assert.Equal(new[] { 110f, 330f, 220f }, items.ConvertAll(i => i.transform.localPosition.y));
    }

    [Fact]
    public void AReadyMadeListTakesItsLaidOutItemsInOrderAndPagesThroughThem()
    {
        string items = "";
        foreach (int id in new[] { 3, 1, 2 })
        {
            // Items are written in the order 3, 1, 2 at x = (id - 1) * 250. The list still reports
            // them in id order.
            items += (id != 3 ? "," : "") + @"{ ""name"": ""I" + id + @""", ""components"": [ { ""type"": ""Transform"", ""localPosition"": [ " + (id - 1) * 250 + @", 0, 0 ] },
                { ""type"": ""UISprite"", ""mWidth"": 200, ""mHeight"": 100 }, { ""type"": ""ScrollViewItem"", ""itemId"": " + id + " } ] }";
        }
        GKUIScrollView list = MakeList("EX_ScrollViewReadyMade", @", ""mGrid"": { ""ref"": ""View/Grid"" }",
            viewChildren: @"{ ""name"": ""Grid"", ""components"": [ { ""type"": ""UIGrid"", ""sorting"": ""Horizontal"", ""cellWidth"": 250 } ], ""children"": [ " + items + " ] }");
        Assert.Equal(new[] { 1, 2, 3 }, list.Items.ConvertAll(i => i.ItemId));
        Assert.Equal(1, list.CurrentCenterItem.ItemId);
        Assert.True(list.HasNextPage());
        Assert.False(list.HasPreviousPage());

        // PagingNext moves one item: after the spring, item 2 is centred and dot 1 is focused.
        list.PagingNext();
        Frames(60);
        Assert.Equal(2, list.CurrentCenterItem.ItemId);
        Assert.Equal(1, Focused(list));
        // The ready-made list removes nothing: RemoveItem returns null, and all three items stay.
        Assert.Null(list.RemoveItem(2));
        Assert.Equal(3, list.Items.Count);

        // A single item: a drag leaves no item beyond the centre on either side, and the list springs back to it.
        Object.Destroy(list.transform.parent.gameObject);
        GKUIScrollView one = MakeList("EX_ScrollViewReadyMade", @", ""mGrid"": { ""ref"": ""View/Grid"" }",
            viewChildren: @"{ ""name"": ""Grid"", ""components"": [ { ""type"": ""UIGrid"" } ], ""children"": [ { ""name"": ""I1"", ""components"": [
                { ""type"": ""UISprite"", ""mWidth"": 200, ""mHeight"": 100 }, { ""type"": ""BoxCollider"", ""size"": [ 200, 100, 0 ] }, { ""type"": ""UIDragScrollView"" },
                { ""type"": ""ScrollViewItem"", ""itemId"": 1 } ] } ] }");
        // Console.Error is captured so the test can check that no exception text is written during
        // the drag. It is restored in finally.
        StringWriter errors = new StringWriter();
        TextWriter console = Console.Error;
        Console.SetError(errors);
        try
        {
            // An 80 px drag to the left on the single item, followed by 60 frames to spring back.
            WindowsTests.Drag(640f, 360f, 560f, 360f);
            Frames(60);
        }
        finally
        {
            Console.SetError(console);
        }
        Assert.Equal(0f, one.GetComponent<UIPanel>().clipOffset.x, 3);
        Assert.DoesNotContain("Exception", errors.ToString());
    }

    [Fact]
    public void ACarouselPagesOnEvery3Point5SecondsUntilPaused()
    {
        GKUIScrollView list = MakeList("EX_ScrollViewNormal", @", ""GridPrefab"": { ""ref"": ""Templates/Grid"" }");
        Fill(list, 5);
        // Item 2 is the centre after Fill. It is still the centre after 200 frames and has moved
        // on by one page within 80 more.
        AutoScrollFunction auto = list.gameObject.AddComponent<AutoScrollFunction>();
        Frames(200);
        Assert.Equal(2, list.CurrentCenterItem.ItemId);
        Frames(80);
        Assert.Equal(3, list.CurrentCenterItem.ItemId);
        // While paused, 300 more frames leave item 3 in the centre.
        auto.PauseAutoScroll(true);
        Frames(300);
        Assert.Equal(3, list.CurrentCenterItem.ItemId);
    }
}
