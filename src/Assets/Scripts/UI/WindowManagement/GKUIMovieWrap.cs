/*
 * Lets Lua play or stop a GKUIMovie on a window control; a missing control makes both calls return
 * without effect.
 */
using System.Runtime.CompilerServices;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class GKUIMovieWrap
{
    public static void Play(int wndHandle, int ctrlHandle, bool canInputCancel, LuaFunction completionFunc)
    {
        GKUIMovie gkMovie = GameWindow.GetWindowControl<GKUIMovie>(wndHandle, ctrlHandle);
        if (null == gkMovie)
        {
            return;
        }
        // The Lua completion function is wrapped so a null one is skipped when playback finishes
        // or is cancelled by input.
        gkMovie.Play(canInputCancel, () =>
        {
            if (null != completionFunc)
            {
                completionFunc.call();
            }
        });
    }
    public static void Stop(int wndHandle, int ctrlHandle)
    {
        GKUIMovie gkMovie = GameWindow.GetWindowControl<GKUIMovie>(wndHandle, ctrlHandle);
        if (null == gkMovie)
        {
            return;
        }
        gkMovie.Stop();
    }
}
