using UnityEngine;
using GameKit;

internal class UIAnimTypeHelper {
    public static void StopAnim(GameObject go, UIAnimType type) {
        switch (type) {
            case UIAnimType.BlinkLabel: {
                    var blink = go.GetComponent<GameKit.BlinkLabelFunction>();
                    if (blink != null) {
                        blink.StopAnimating();
                        NGUITools.DestroyImmediate(blink);
                    }
                    break;
                }
            case UIAnimType.BlinkSprite: {
                    var blink = go.GetComponent<GameKit.BlinkSpriteFunction>();
                    if (blink != null) {
                        NGUITools.DestroyImmediate(blink);
                    }
                    break;
                }
            case UIAnimType.ShakeOnce: {
                    var blink = go.GetComponent<ShakeOnceFunction>();
                    if (blink != null) {
                        NGUITools.DestroyImmediate(blink);
                    }
                    break;
                }
            case UIAnimType.ShakeUpDown: {
                    var blink = go.GetComponent<ShakeUpDownFunction>();
                    if (blink != null) {
                        NGUITools.DestroyImmediate(blink);
                    }
                    break;
                }
            case UIAnimType.CallBackInterval: {
                    var scaleFunc = go.GetComponent<GameKit.CallBackPerInterval>();
                    if (scaleFunc != null) {
                        NGUITools.DestroyImmediate(scaleFunc);
                    }
                    break;
                }
            case UIAnimType.UTweenA: {
                    var scaleFunc = go.GetComponent<GameKit.TweenA>();
                    if (scaleFunc != null) {
                        scaleFunc.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenC: {
                    var scaleFunc = go.GetComponent<GameKit.TweenC>();
                    if (scaleFunc != null) {
                        scaleFunc.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenCA: {
                    var scaleFunc = go.GetComponent<GameKit.TweenCA>();
                    if (scaleFunc != null) {
                        scaleFunc.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenX: {
                    var scaleFunc = go.GetComponent<TweenX>();
                    if (scaleFunc != null) {
                        scaleFunc.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenValF: {
                    var scaleFunc = go.GetComponent<GameKit.TweenValF>();
                    if (scaleFunc != null) {
                        scaleFunc.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenFillAmount: {
                    var scaleFunc = go.GetComponent<GameKit.TweenFillAmount>();
                    if (scaleFunc != null) {
                        scaleFunc.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenLabelIntValue: {
                    var scaleFunc = go.GetComponent<GameKit.TweenLabelIntValue>();
                    if (scaleFunc != null) {
                        scaleFunc.enabled = false;
                    }
                    break;
                }
            default:
                break;
        }
    }
}
