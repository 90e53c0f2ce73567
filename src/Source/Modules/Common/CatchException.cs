using System;
using System.Collections;
using UnityEngine;

// Sends the app's uncaught exceptions to the publisher's tracker when the server config turns error tracking on.
public class CatchException : MonoBehaviour
{
    bool _SendError;

    void Awake()
    {
        // Exceptions no one catches on any thread; those the engine catches arrive through the log
        // instead.
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        Application.logMessageReceived += OnLogMessageReceived;
    }

    void OnDestroy()
    {
        // Unsubscribes so the static events do not keep a destroyed component alive.
        AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
        Application.logMessageReceived -= OnLogMessageReceived;
    }

    public void SetSendErrorStatus(bool send)
    {
        _SendError = send;
    }

    void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // Nothing is sent until SetSendErrorStatus(true); the flag starts false.
        if (_SendError)
        {
            GspTracker.UserTrack_101("exception", e.ExceptionObject.GetType().Name, new Hashtable { { "stack", e.ExceptionObject.ToString() } });
        }
    }

    // What a script throws in a frame callback or coroutine the engine catches and logs; it reaches the tracker from the log.
    void OnLogMessageReceived(string condition, string stackTrace, LogType type)
    {
        // Only LogType.Exception is sent; errors and asserts logged by hand are not.
        if (_SendError && type == LogType.Exception)
        {
            GspTracker.UserTrack_101("exception", condition, new Hashtable { { "stack", stackTrace } });
        }
    }
}
