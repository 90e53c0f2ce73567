/*
 * Plays the video named by fileName full screen through Unity's Handheld API. It runs as a
 * coroutine that switches to the main thread via Ninja.JumpToUnity, then calls the caller's
 * onComplete once the coroutine finishes. isCancel lets touch input end the video; otherwise no
 * controls are shown.
 */
using System;
using UnityEngine;
using System.Collections;
using GameKit;
using CielaSpike;

public class GKUIMovie : MonoBehaviour {
    public string fileName;
    System.Action onComplete;
    public GKUIMovie()
    {

    }
    public void Play(bool isCancel,System.Action onComplete)
    {
        // Stored for OnComplete; calling Play again replaces a callback that has not yet run.
        this.onComplete = onComplete;

        AsyncTaskRunner.RunCoroutine( PlayVideoOnDevice( isCancel ), () => { 
            OnComplete(); 
        });
    }

    public void Stop()
    {
    }


	IEnumerator PlayVideoOnDevice( bool isCancel  )
	{   
		yield return Ninja.JumpToUnity;

        FullScreenMovieControlMode controlMode =FullScreenMovieControlMode.Hidden;

        if (isCancel) {
            controlMode = FullScreenMovieControlMode.CancelOnInput;
        }
		Handheld.PlayFullScreenMovie
		(
			fileName
			,Color.black
            ,controlMode
            ,FullScreenMovieScalingMode.AspectFit
		);
        yield return new WaitForEndOfFrame();

    }

    private void OnComplete()
    {
        if(onComplete != null)
        {
            // The field is cleared before invoking, so each stored callback runs at most once, and
            // a new one set from inside the handler survives.
            var handler = onComplete;
            onComplete = null;
            handler();
        }
    }
}
