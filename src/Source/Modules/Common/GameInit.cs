/*
 * Unity calls Start before the first Update, and Update uses AppMain.Instance without a null
 * check, so InitializeApp must have set it by then. The pause and quit handlers check it for null
 * first.
 */
using SLua;
using UnityEngine;

// The boot scene's entry component: starts AppMain, drives its frame and forwards the app's pause and quit.
public class GameInit : MonoBehaviour
{
    public GameObject PreloaderWindow;
    public GameObject SystemFont;
    public bool storyPreviewMode;
    public SdkPlatformBridge sdkPlatformBridge;

    void Start()
    {
        AppMain.InitializeApp(this);
    }

    void Update()
    {
        AppMain.Instance.Update();
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            Superpowered.OnBackground();
        }
        else
        {
            Superpowered.OnForegournd();
        }
        // Lua receives the same flag as Superpowered, true when the app goes to the background; if
        // there is no callback, nothing is called.
        LuaFunction pauseCallback = AppMain.Instance != null ? AppMain.Instance.GetPauseCallback() : null;
        if (pauseCallback != null)
        {
            pauseCallback.call(paused);
        }
    }

    void OnApplicationQuit()
    {
        if (AppMain.Instance != null)
        {
            AppMain.Instance.Destroy();
        }
    }
}
