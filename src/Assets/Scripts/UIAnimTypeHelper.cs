/*
 * Stops a UI animation on a GameObject according to the kind named by UIAnimType. Effect-style
 * animations (blinking, shaking and the interval callback) are removed with
 * NGUITools.DestroyImmediate, so the component is gone before the method returns. Tween types are
 * only disabled and stay attached with their settings. A type whose component is not present on
 * the object, or a type without a case, leaves the object unchanged.
 */
using UnityEngine;
using GameKit;

internal class UIAnimTypeHelper {
    public static void StopAnim(GameObject go, UIAnimType type) {
        switch (type) {
            case UIAnimType.BlinkLabel: {
                    var blink = go.GetComponent<GameKit.BlinkLabelFunction>();
                    if (blink != null) {
                        // Only the blinking label is told to stop before its component is
                        // destroyed; the other destroyed components get no such call.
                        blink.StopAnimating();
                        NGUITools.DestroyImmediate(blink);
                    }
                    break;
                }
            case UIAnimType.BlinkSprite: {
                    var blink = go.GetComponent<GameKit.BlinkSpriteFunction>();
                    if (blink != null) {
                        // Destroying the component ends the blink because no component is left to
                        // drive it; the object itself is kept.
                        NGUITools.DestroyImmediate(blink);
                    }
                    break;
                }
            case UIAnimType.ShakeOnce: {
                    var shake = go.GetComponent<ShakeOnceFunction>();
                    if (shake != null) {
                        NGUITools.DestroyImmediate(shake);
                    }
                    break;
                }
            case UIAnimType.ShakeUpDown: {
                    var shake = go.GetComponent<ShakeUpDownFunction>();
                    if (shake != null) {
                        NGUITools.DestroyImmediate(shake);
                    }
                    break;
                }
            case UIAnimType.CallBackInterval: {
                    var callBack = go.GetComponent<GameKit.CallBackPerInterval>();
                    if (callBack != null) {
                        NGUITools.DestroyImmediate(callBack);
                    }
                    break;
                }
            case UIAnimType.UTweenA: {
                    var tween = go.GetComponent<GameKit.TweenA>();
                    if (tween != null) {
                        // Disabling keeps the tween component on the object, so it can be enabled
                        // again later instead of being added anew.
                        tween.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenC: {
                    var tween = go.GetComponent<GameKit.TweenC>();
                    if (tween != null) {
                        tween.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenCA: {
                    var tween = go.GetComponent<GameKit.TweenCA>();
                    if (tween != null) {
                        tween.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenX: {
                    var tween = go.GetComponent<TweenX>();
                    if (tween != null) {
                        tween.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenValF: {
                    var tween = go.GetComponent<GameKit.TweenValF>();
                    if (tween != null) {
                        tween.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenFillAmount: {
                    var tween = go.GetComponent<GameKit.TweenFillAmount>();
                    if (tween != null) {
                        tween.enabled = false;
                    }
                    break;
                }
            case UIAnimType.UTweenLabelIntValue: {
                    var tween = go.GetComponent<GameKit.TweenLabelIntValue>();
                    if (tween != null) {
                        tween.enabled = false;
                    }
                    break;
                }
            // Any other UIAnimType value is ignored.
            default:
                break;
        }
    }
}
