/*
 * Slides a panel in from one of four off-screen points and back out to the same side, then calls
 * an optional completion. Awake hides the object and In activates it. In stores the direction so
 * that Out reverses it. Each call builds an ActionChain that starts the tween, waits the interval
 * and then calls the callback.
 */
using UnityEngine;
using System;
using GameKit;

public class SlideInFunction : MonoBehaviour
{
    /// <summary>
    /// The tween length and the chain's wait share this value, so completion runs when the slide
    /// has had its full time.
    /// </summary>
    private static readonly float interval = 0.3f; 

    /// <summary>
    /// Defaults to bottom, so an Out before any In slides toward the bottom point.
    /// </summary>
    private TweenType TweenTypeValue= TweenType.SlideInFromBottom;
    private Vector3 shownPosition;  // where In slid it to; In after Out goes back there
    /// <summary>
    /// Set by CloseWithSlideInTween and cleared by ShowWithSlideInTween. It tells the next show
    /// whether the current position is off-screen.
    /// </summary>
    private bool slidOut;

    public enum TweenType{
        SlideInFromLeft = 0,
        SlideInFromRight = 1,
        SlideInFromTop = 2,
        SlideInFromBottom = 3,
    }

    private void Awake()
    {
        this.gameObject.SetActive(false); 
    }

    public void In(TweenType tweenType, Action completion)
    {
        // Awake hid the panel, so In is what makes it visible.
        this.gameObject.SetActive(true); 
        TweenTypeValue = tweenType;
        var actionChainManager = ActionChain.Create(this.gameObject);
        actionChainManager.Add(()=>{
            switch(TweenTypeValue){
            case TweenType.SlideInFromLeft: 
                ShowWithSlideInTween(OffScreenPoint.Left); 
                break;
            case TweenType.SlideInFromRight: 
                ShowWithSlideInTween(OffScreenPoint.Right); 
                break;
            case TweenType.SlideInFromTop: 
                ShowWithSlideInTween(OffScreenPoint.Top); 
                break;
            case TweenType.SlideInFromBottom: 
                ShowWithSlideInTween(OffScreenPoint.Bottom); 
                break;
            }
        });
        actionChainManager.Wait(interval);
        actionChainManager.Add(()=>{
            if(completion != null) completion(); 
        }); 
        actionChainManager.Execute(); 
    }

    public void Out(Action completion)
    {
        var actionChainManager = ActionChain.Create(this.gameObject);
        actionChainManager.Add(()=>{
            switch(TweenTypeValue){
            case TweenType.SlideInFromLeft: 
                CloseWithSlideInTween(OffScreenPoint.Left); 
                break;
            case TweenType.SlideInFromRight: 
                CloseWithSlideInTween(OffScreenPoint.Right); 
                break;
            case TweenType.SlideInFromTop: 
                CloseWithSlideInTween(OffScreenPoint.Top); 
                break;
            case TweenType.SlideInFromBottom: 
                CloseWithSlideInTween(OffScreenPoint.Bottom); 
                break;
            }
        });
        actionChainManager.Wait(interval);
        actionChainManager.Add(()=>{
            if(completion != null) completion(); 
        }); 
        actionChainManager.Execute(); 
    }

    private void ShowWithSlideInTween(Vector3 from){
        // After an Out the object sits at an off-screen point, so the saved shownPosition is the
        // target. If the panel is shown at (0, 50) and slid out to (0, -700), the next In still
        // tweens back to (0, 50).
        var originalPosition = slidOut ? shownPosition : this.gameObject.transform.localPosition; 
        shownPosition = originalPosition;
        slidOut = false;
        // Jumps to the edge before tweening, so the slide always starts off-screen even if the
        // panel was already showing.
        this.gameObject.transform.localPosition = from; 
        TweenXYZ.Add(this.gameObject, interval, originalPosition); 
    }

    private void CloseWithSlideInTween(Vector3 to){
        slidOut = true;
        TweenXYZ.Add(this.gameObject, interval, to); 
    }

    /// <summary>
    /// Local positions 700 units from the parent's origin along a single axis.
    /// </summary>
    public class OffScreenPoint
    {
        public static Vector3 Left = new Vector3(-700, 0); 
        public static Vector3 Right = new Vector3(700, 0); 
        public static Vector3 Top = new Vector3(0, 700); 
        public static Vector3 Bottom = new Vector3(0, -700); 
    }

}
