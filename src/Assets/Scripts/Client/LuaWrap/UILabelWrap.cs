/*
 * Lets Lua change an NGUI UILabel's font, effect, alignment, text and width, and start a count-up
 * tween on it. Methods ending in N take a control name, turn it into a handle with
 * GameWindowWrap.GetControlByKey and forward to the handle overload, so both forms share one code
 * path. Handle-based methods find the label with GameWindow.GetWindowControl<UILabel> and do
 * nothing, or return null, when it is absent. Text set by key is localized first and then goes
 * through SetText like any other text.
 */
using System;
using UnityEngine;

[CustomLuaClass]
public class UILabelWrap : UIWidgetWrap
{
    public static void SetFontSizeN(int wndHandle, string ctrlName, int fontSize)
    { 
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetFontSize(wndHandle, ctrlHandle, fontSize);
    }

    public static void SetFontSize(int wndHandle, int ctrlHandle, int fontSize)
    {
        UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
        if (null == uiLabel) return;
        uiLabel.fontSize = fontSize;
    }

    public static void SetFontEffect(int wndHandle, int ctrlHandle, UILabel.Effect effectStyle, Vector4 effectColor)
    { 
        UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
        if (null == uiLabel) return;
        uiLabel.effectStyle = effectStyle;
        // The Vector4 components map in order to red, green, blue and alpha, so (1, 0, 0, 0.5)
        // gives a half-transparent red effect.
        uiLabel.effectColor = new Color(effectColor.x, effectColor.y, effectColor.z, effectColor.w);
    }

    public static void SetFontStyleN(int wndHandle, string ctrlName, FontStyle fontStyle)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetFontStyle(wndHandle, ctrlHandle, fontStyle);
    }

    public static void SetFontStyle(int wndHandle, int ctrlHandle, FontStyle fontStyle)
    {
        UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
        if (null == uiLabel) return;
        uiLabel.fontStyle = fontStyle;
    }

    public static void SetAlignmentN(int wndHandle, string ctrlName, NGUIText.Alignment alignment)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetAlignment(wndHandle, ctrlHandle, alignment);
    }

    public static void SetAlignment(int wndHandle, int ctrlHandle, NGUIText.Alignment alignment)
    {
        UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
        if (null == uiLabel) return;
        uiLabel.alignment = alignment;
    }

    public static void SetSymbolStyleN(int wndHandle, string ctrlName, NGUIText.SymbolStyle symbolStyle)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetSymbolStyle(wndHandle, ctrlHandle, symbolStyle);
    }

    public static void SetSymbolStyle(int wndHandle, int ctrlHandle, NGUIText.SymbolStyle symbolStyle)
    {
        UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
        if (null == uiLabel) return;
        uiLabel.symbolStyle = symbolStyle;
    }

    public static void SetTextN(int wndHandle, string ctrlName, string text)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetText(wndHandle, ctrlHandle, text);
    }
    
    public static void SetText(int wndHandle, int ctrlHandle, string text)
	{
		UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
		if (null == uiLabel) return;
        
        // The null-or-empty check keeps Replace from running on null. The replace turns each
        // two-character backslash-then-n sequence into a real newline, so text typed as Hello,
        // backslash, n, World shows on two lines.
        if (!string.IsNullOrEmpty(text))
        {
            text = text.Replace("\\n", "\n");
        }
		uiLabel.text = text;
	}

    public static string GetText(int wndHandle, int ctrlHandle)
    {
        UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
        // Unlike the input wrapper's text getters, a missing label yields null rather than an
        // empty string, so Lua receives nil.
        if (null == uiLabel) return null;
        return uiLabel.text;
    }

    public static void SetWidth(int wndHandle, int ctrlHandle, int width)
    { 
        UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
        if (null == uiLabel) return;
        uiLabel.width = width;
    }

    public static void SetTextKeyN(int wndHandle, string ctrlName, string text)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        SetTextKey(wndHandle, ctrlHandle, text);
    }

    public static void SetTextKey(int wndHandle, int ctrlHandle, string text)
    { 
        // The key is translated by GameLocalizationWrap.Get and the result goes through SetText,
        // so localized strings also get the backslash-n conversion.
        text = GameLocalizationWrap.Get(text);
        SetText(wndHandle, ctrlHandle, text);
    }

    public static LabelEffectOneByOne AddLabelEffectOneByOneN(int wndHandle, string ctrlName)
    {
        int ctrlHandle = GameWindowWrap.GetControlByKey(wndHandle, ctrlName);
        return AddLabelEffectOneByOne(wndHandle, ctrlHandle);
    }

    public static LabelEffectOneByOne AddLabelEffectOneByOne(int wndHandle, int ctrlHandle)
    {
        UILabel uiLabel = GameWindow.GetWindowControl<UILabel>(wndHandle, ctrlHandle);
        if (null == uiLabel) return null;
        // Each call creates a new LabelEffectOneByOne around the label and returns it to Lua; the
        // result is null when the label is not found.
        return new LabelEffectOneByOne(uiLabel);
    }

    public static void Anim_TweenLabelIntVal(int wndHandle, int ctrlHandle, string format, float duration,
                                               float delay, int from, int to, UTweenEaseType easeType,
                                               SLua.LuaFunction callback)
    {
        GameObject go = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (null == go) return;
        // GameKit.TweenLabelIntValue.Add gets the duration and target value. Delay, start value,
        // display format and easing are then set on the returned tween.
        GameKit.TweenLabelIntValue tweenValue = GameKit.TweenLabelIntValue.Add(go, duration, to);
        tweenValue.DelayTime = delay;
        tweenValue.from = from;
        tweenValue.WithFormat(format);
        tweenValue.Easing = UTweenEraseHelper.GetErasings(easeType);
        // The null check runs when the tween completes, so Lua may pass nil when it needs no
        // completion notice.
        tweenValue.OnComplete += delegate()
        {
            if (null != callback) callback.call();
        };
    }

}
