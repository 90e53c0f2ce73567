/*
 * Exposes an NGUI UIInput text field to Lua through static methods keyed by a window handle and a
 * control handle. Every method first resolves the field with GameWindow.GetWindowControl<UIInput>.
 * When that yields null, setters return without effect and getters return a fallback instead of
 * throwing: an empty string for text, false for selection, and -1 for the cursor and selection
 * indices. The two Add methods attach Lua functions to the field's submit and change events.
 */
using UnityEngine;

[CustomLuaClass]
public class UIInputWrap : UIControlWrap
{
    public static void SetDefaultText(int wndHandle, int ctrlHandle, string value)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        uiInput.defaultText = value;
    }

    public static string GetDefaultText(int wndHandle, int ctrlHandle)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return string.Empty;
        return uiInput.defaultText;
    }

    public static void SetValue(int wndHandle, int ctrlHandle, string value)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        uiInput.value = value;
    }

    public static string GetValue(int wndHandle, int ctrlHandle)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return string.Empty;
        return uiInput.value;
    }

    public static void SetSelected(int wndHandle, int ctrlHandle, bool isSelected)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        uiInput.isSelected = isSelected;
    }

    public static bool IsSelected(int wndHandle, int ctrlHandle)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return false;
        return uiInput.isSelected;
    }

    public static void SetCursorPosition(int wndHandle, int ctrlHandle, int posistion)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        uiInput.cursorPosition = posistion;
    }

    public static int GetCursorPosition(int wndHandle, int ctrlHandle)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        // -1 cannot be a real character index, so Lua can compare against it to tell a missing
        // control from a cursor at the start of the text (position 0).
        if (null == uiInput) return -1;
        return uiInput.cursorPosition;
    }

    public static void SetSelectionStart(int wndHandle, int ctrlHandle, int value)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        uiInput.selectionStart = value;
    }
    
    public static int GetSelectionStart(int wndHandle, int ctrlHandle)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return -1;
        return uiInput.selectionStart;
    }
    
    public static void SetSelectionEnd(int wndHandle, int ctrlHandle, int value)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        uiInput.selectionEnd = value;
    }
    
    public static int GetSelectionEnd(int wndHandle, int ctrlHandle)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return -1;
        return uiInput.selectionEnd;
    }

    public static string Validate(int wndHandle, int ctrlHandle, string value)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return string.Empty;
        // Returns whatever UIInput.Validate produces for the given text under the field's current
        // validation settings; this wrapper assigns nothing back to the field.
        return uiInput.Validate(value);
    }

    public static void UpdateLabel(int wndHandle, int ctrlHandle)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        // Forwards to UIInput.UpdateLabel so the displayed label is refreshed from the field's
        // current state.
        uiInput.UpdateLabel();
    }

    public static void AddOnSubmit(int wndHandle, int ctrlHandle, SLua.LuaFunction func)
    {
        UIInput ctrl = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == ctrl)
            return;
        // The callback reads ctrl.value when submit fires, not when it is registered, so Lua
        // receives the text as it stands at submission. Each call wraps func in a new delegate,
        // and nothing in this class removes one.
        EventDelegate.Add(ctrl.onSubmit, new EventDelegate.Callback(() => {
            func.call(ctrl.value); }));
    }

    public static void AddOnChange(int wndHandle, int ctrlHandle, SLua.LuaFunction func)
    {
        UIInput ctrl = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == ctrl)
            return;
        // As with submit, the text is read at the moment the change event fires, so Lua sees the
        // value after the edit.
        EventDelegate.Add(ctrl.onChange, new EventDelegate.Callback(() => {
            func.call(ctrl.value);}));
    }

    public static void SetInputType(int wndHandle, int ctrlHandle, UIInput.InputType type)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        uiInput.inputType = type;
    }
    
    public static void SetValidation(int wndHandle, int ctrlHandle, UIInput.Validation validation)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        uiInput.validation = validation;
    }
    
    public static void SetCharacterLimit(int wndHandle, int ctrlHandle, int limit)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        // The limit is stored as given; this wrapper does no clamping, so 0 or a negative value
        // reaches UIInput unchanged.
        uiInput.characterLimit = limit;
    }
    
    public static void SetRegexValue(int wndHandle, int ctrlHandle, string regex)
    {
        UIInput uiInput = GameWindow.GetWindowControl<UIInput>(wndHandle, ctrlHandle);
        if (null == uiInput) return;
        // The pattern string is stored as is; no compilation or checking happens here.
        uiInput.regexValue = regex;
    }
}
