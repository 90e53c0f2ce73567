// The start: does the Unity player's part. It builds the boot scene, runs frames until Application.Quit or the frame limit,
// and is the device: each line on standard input is an event (click x y | touch x y | key <KeyCode> | pause | resume | quit).
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

static class Program
{
    // Usage: Boot [frame limit]
    static void Main(string[] args)
    {
        int limit = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
        var events = new ConcurrentQueue<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                events.Enqueue(line);
            }
        }) { IsBackground = true }.Start();

        BuildScene();
        for (int frame = 0; frame < limit && !PlayerLoop.quitRequested; frame++)
        {
            string line;
            while (events.TryDequeue(out line))
            {
                Feed(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            PlayerLoop.Step(1f / 60f);
            Thread.Sleep(16);
        }
    }

    // What the game's scene holds: "UI Root" with its camera, the preloader under it, and the GameInit object.
    static void BuildScene()
    {
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.layer = 26;
        uiRoot.AddComponent<UIRoot>();
        uiRoot.AddComponent<UIPanel>();
        GameObject cameraObject = new GameObject("Camera");
        cameraObject.layer = 26;
        cameraObject.transform.parent = uiRoot.transform;
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 1f;
        camera.nearClipPlane = -10f;
        camera.farClipPlane = 10f;
        cameraObject.AddComponent<UICamera>();

        GameObject preloader = new GameObject("PreloaderWindow");
        preloader.layer = 26;
        preloader.transform.parent = uiRoot.transform;
        GameObject bg = new GameObject("Bg");
        bg.layer = 26;
        bg.transform.parent = preloader.transform;
        UITexture texture = bg.AddComponent<UITexture>();
        texture.mainTexture = new Texture2D(Screen.width, Screen.height);
        texture.SetDimensions(Screen.width, Screen.height);

        GameObject gameInitObject = new GameObject("GameInit");
        GameInit gameInit = gameInitObject.AddComponent<GameInit>();
        gameInit.PreloaderWindow = preloader;
        gameInit.sdkPlatformBridge = gameInitObject.AddComponent<SdkPlatformBridge>();
    }

    static void Feed(string[] e)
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
                PlayerLoop.Step(1f / 60f);
                Input.FeedMouse(point, 0, false);
                break;
            case "touch":
                Vector2 touch = new Vector2(float.Parse(e[1]), float.Parse(e[2]));
                Input.FeedTouch(0, touch, TouchPhase.Began);
                PlayerLoop.Step(1f / 60f);
                Input.FeedTouch(0, touch, TouchPhase.Ended);
                break;
            case "key":
                Input.FeedKey(Enum.Parse<KeyCode>(e[1], true));
                break;
            case "pause":
            case "resume":
                PlayerLoop.Send("OnApplicationPause", e[0] == "pause");
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.Error.WriteLine("Unknown event: " + string.Join(" ", e));
                break;
        }
    }
}
