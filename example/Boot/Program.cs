// The start: does the Unity player's part. It builds the boot scene, runs frames until Application.Quit or the frame limit,
// and is the device: each line on standard input is an event (click x y | touch x y | drag x1 y1 x2 y2 | key <KeyCode> | pause | resume | quit | screen).
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

static class Program
{
    // Usage: Boot [frame limit]
    static void Main(string[] args)
    {
        // With no argument the limit is int.MaxValue, so only a quit request ends the run; an
        // argument that is not an integer throws here before the scene is built.
        int limit = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
        var events = new ConcurrentQueue<string>();
        // Standard input is read on its own thread so that a blocking ReadLine never stalls a
        // frame. IsBackground keeps this thread from holding the process open, and a null line
        // (end of input) ends it.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                events.Enqueue(line);
            }
        }) { IsBackground = true }.Start();

        BuildScene();
        // The quit request is checked before each frame, so no frame runs after the one that
        // called Application.Quit.
        for (int frame = 0; frame < limit && !PlayerLoop.quitRequested; frame++)
        {
            // One event a frame, so that a touch's end is seen before the next touch begins.
            string line;
            if (events.TryDequeue(out line))
            {
                // RemoveEmptyEntries means repeated spaces do not create empty fields. A blank
                // line becomes an empty array, which Feed ignores.
                Feed(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            // Game time always advances by a fixed 1/60 s per frame, whatever the real time taken.
            // The 16 ms sleep only keeps the run near real speed.
            PlayerLoop.Step(1f / 60f);
            Thread.Sleep(16);
        }
        // The player's process ends with the game, threads the game left running (StoryPreviewMode's listener) too.
        Environment.Exit(0);
    }

    // What the game's scene holds: "UI Root" with its camera, the preloader under it, and the GameInit object.
    static void BuildScene()
    {
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.layer = (int)SceneLayerID.UI;
        uiRoot.AddComponent<UIRoot>();
        uiRoot.AddComponent<UIPanel>();
        GameObject cameraObject = new GameObject("Camera");
        cameraObject.layer = (int)SceneLayerID.UI;
        cameraObject.transform.parent = uiRoot.transform;
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 1f;
        camera.nearClipPlane = -10f;
        camera.farClipPlane = 10f;
        cameraObject.AddComponent<UICamera>();

        GameObject preloader = new GameObject("PreloaderWindow");
        preloader.layer = (int)SceneLayerID.UI;
        preloader.transform.parent = uiRoot.transform;
        GameObject bg = new GameObject("Bg");
        bg.layer = (int)SceneLayerID.UI;
        bg.transform.parent = preloader.transform;
        UITexture texture = bg.AddComponent<UITexture>();
        // The background texture is sized to the screen once, at build time.
        texture.mainTexture = new Texture2D(Screen.width, Screen.height);
        texture.SetDimensions(Screen.width, Screen.height);

        GameObject gameInitObject = new GameObject("GameInit");
        GameInit gameInit = gameInitObject.AddComponent<GameInit>();
        gameInit.PreloaderWindow = preloader;
        gameInit.sdkPlatformBridge = gameInitObject.AddComponent<SdkPlatformBridge>();
        // What a developer ticks in the scene: GAME_STORY_PREVIEW_MODE=1 and GAME_RUN_LUA_TEST_SUITS=1.
        gameInit.storyPreviewMode = Environment.GetEnvironmentVariable("GAME_STORY_PREVIEW_MODE") == "1";
        if (Environment.GetEnvironmentVariable("GAME_RUN_LUA_TEST_SUITS") == "1")
        {
            gameInitObject.AddComponent<RunLuaTestSuits>();
        }
    }

    // What the screen shows: each active widget under UI Root, its kind, a label's text or a sprite's name,
    // and its rectangle in screen pixels (left bottom right top, y up as in click and touch).
    static void PrintScreen()
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        // The first Camera under UI Root is the one built in BuildScene, and it maps widget
        // corners to pixels.
        Camera camera = uiRoot.GetComponentInChildren<Camera>();
        foreach (UIWidget widget in uiRoot.GetComponentsInChildren<UIWidget>())
        {
            // Disabled widgets are skipped, so the listing holds only what can be drawn.
            if (!widget.enabled)
            {
                continue;
            }
            string path = widget.name;
            // Parents are prepended up to the top, e.g. "UI Root/PreloaderWindow/Bg".
            for (Transform t = widget.transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            UILabel label = widget as UILabel;
            UISprite sprite = widget as UISprite;
            // Label text is quoted so that text with spaces stays one field. Widgets that are
            // neither labels nor sprites print "-".
            string shown = label != null ? "\"" + label.text + "\"" : sprite != null ? sprite.spriteName : "-";
            // NGUI orders localCorners bottom-left, top-left, top-right, bottom-right, so 0 and 2
            // give left-bottom and right-top.
            Vector3[] corners = widget.localCorners;
            Vector3 a = camera.WorldToScreenPoint(widget.transform.TransformPoint(corners[0]));
            Vector3 b = camera.WorldToScreenPoint(widget.transform.TransformPoint(corners[2]));
            Console.WriteLine("{0} {1} {2} [{3:0} {4:0} {5:0} {6:0}]", path, widget.GetType().Name, shown, a.x, a.y, b.x, b.y);
        }
    }

    /// <summary>
    /// Each event needs all its arguments: a click with one number, or a drag with three, throws
    /// when it is parsed.
    /// </summary>
    internal static void Feed(string[] e)
    {
        if (e.Length == 0)
        {
            return;
        }
        switch (e[0])
        {
            case "click":
                Vector2 point = new Vector2(float.Parse(e[1]), float.Parse(e[2]));
                Input.FeedMouse(point, 0, true);
                // Press and release are given separate frames, so the game sees the button down
                // for one whole frame before it goes up.
                PlayerLoop.Step(1f / 60f);
                Input.FeedMouse(point, 0, false);
                break;
            case "touch":
                Vector2 touch = new Vector2(float.Parse(e[1]), float.Parse(e[2]));
                Input.FeedTouch(0, touch, TouchPhase.Began);
                PlayerLoop.Step(1f / 60f);
                Input.FeedTouch(0, touch, TouchPhase.Ended);
                break;
            case "drag":
                // A finger goes down at the first point, moves to the second over 10 frames and lifts there.
                Vector2 from = new Vector2(float.Parse(e[1]), float.Parse(e[2]));
                Vector2 to = new Vector2(float.Parse(e[3]), float.Parse(e[4]));
                Input.FeedTouch(0, from, TouchPhase.Began);
                // At step i the finger is i/10 of the way along. From (0,0) to (100,0) it moves to
                // 10, 20 … 100, and the whole drag takes 11 frames plus the main loop's frame.
                for (int i = 1; i <= 10; i++)
                {
                    PlayerLoop.Step(1f / 60f);
                    Input.FeedTouch(0, from + (to - from) * (i / 10f), TouchPhase.Moved);
                }
                PlayerLoop.Step(1f / 60f);
                Input.FeedTouch(0, to, TouchPhase.Ended);
                break;
            case "key":
                // Key names are matched without regard to case, so "escape" and "Escape" both
                // work. An unknown name throws.
                Input.FeedKey(Enum.Parse<KeyCode>(e[1], true));
                break;
            case "pause":
            case "resume":
                // The pause flag is true only for "pause" and false for "resume".
                PlayerLoop.Send("OnApplicationPause", e[0] == "pause");
                break;
            case "quit":
                Application.Quit();
                break;
            case "screen":
                PrintScreen();
                break;
            default:
                // Unknown events go to standard error, so standard output holds only screen
                // listings.
                Console.Error.WriteLine("Unknown event: " + string.Join(" ", e));
                break;
        }
    }
}
