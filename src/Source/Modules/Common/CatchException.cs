using System;
using System.Collections;
using UnityEngine;

// Sends the app's uncaught exceptions to the publisher's tracker when the server config turns error tracking on.
public class CatchException : MonoBehaviour
{
    bool _SendError;

    void Awake()
    {
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
    }

    void OnDestroy()
    {
        AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
    }

    public void SetSendErrorStatus(bool send)
    {
        _SendError = send;
    }

    void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        if (_SendError)
        {
            GspTracker.UserTrack_101("exception", e.ExceptionObject.GetType().Name, new Hashtable { { "stack", e.ExceptionObject.ToString() } });
        }
    }
}
