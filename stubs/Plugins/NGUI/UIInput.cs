// NGUI stand-in: UIInput, a text field: its value, the default text its label shows while empty, selection, validation and callbacks.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum InputType
    {
        Standard,
        AutoCorrect,
        Password,
    }

    public enum Validation
    {
        None,
        Integer,
        Float,
        Alphanumeric,
        Username,
        Name,
        Filename,
    }

    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public InputType inputType;
    public Validation validation;
    public int characterLimit;
    // [mod] When set, only the characters matching this pattern are kept.
    public string regexValue;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mDefaultText = "";
    [SerializeField] string mValue = "";
    int mSelectionStart;
    int mSelectionEnd;

    public string defaultText
    {
        get { return mDefaultText; }
        set
        {
            mDefaultText = value ?? "";
            UpdateLabel();
        }
    }

    // A set value is validated; a change updates the label and calls onChange.
    public string value
    {
        get { return mValue; }
        set
        {
            string v = Validate(value ?? "");
            if (v != mValue)
            {
                mValue = v;
                mSelectionStart = mSelectionEnd = v.Length;
                UpdateLabel();
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value)
            {
                selection = this;
                mSelectionStart = mSelectionEnd = mValue.Length;
            }
            else if (selection == this)
            {
                selection = null;
            }
            UpdateLabel();
        }
    }

    public int cursorPosition
    {
        get { return isSelected ? mSelectionEnd : mValue.Length; }
        set { mSelectionStart = mSelectionEnd = Mathf.Clamp(value, 0, mValue.Length); }
    }

    public int selectionStart
    {
        get { return isSelected ? mSelectionStart : mValue.Length; }
        set { mSelectionStart = Mathf.Clamp(value, 0, mValue.Length); }
    }

    public int selectionEnd
    {
        get { return isSelected ? mSelectionEnd : mValue.Length; }
        set { mSelectionEnd = Mathf.Clamp(value, 0, mValue.Length); }
    }

    // The text as the field would take it: characters the validation or the pattern refuses dropped, cut at the limit.
    public string Validate(string val)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in val)
        {
            if (characterLimit > 0 && sb.Length >= characterLimit)
            {
                break;
            }
            char ch = Validate(sb.ToString(), c);
            if (ch != 0 && (string.IsNullOrEmpty(regexValue) || Regex.IsMatch(ch.ToString(), regexValue)))
            {
                sb.Append(ch);
            }
        }
        return sb.ToString();
    }

    // The character to add after text, or 0 to refuse it.
    char Validate(string text, char ch)
    {
        switch (validation)
        {
            case Validation.Integer:
                return char.IsDigit(ch) || (ch == '-' && text.Length == 0) ? ch : (char)0;
            case Validation.Float:
                return char.IsDigit(ch) || (ch == '-' && text.Length == 0) || (ch == '.' && !text.Contains(".")) ? ch : (char)0;
            // char.IsDigit and char.IsLetterOrDigit take any Unicode digit or letter; NGUI's own
            // checks take ASCII ones only.
            case Validation.Alphanumeric:
                return char.IsLetterOrDigit(ch) ? ch : (char)0;
            case Validation.Username:
                return char.IsLetterOrDigit(ch) || ch == '_' ? char.ToLowerInvariant(ch) : (char)0;
            case Validation.Name:
                if (char.IsLetter(ch))
                {
                    bool first = text.Length == 0 || text[text.Length - 1] == ' ';
                    return first ? char.ToUpperInvariant(ch) : char.ToLowerInvariant(ch);
                }
                return (ch == ' ' || ch == '\'') && text.Length > 0 && text[text.Length - 1] != ch ? ch : (char)0;
            case Validation.Filename:
                return "\\/:*?\"<>|".IndexOf(ch) < 0 ? ch : (char)0;
        }
        return ch;
    }

    // The label shows the value (as stars for a password), or the default text while the value is empty and the field not selected.
    public void UpdateLabel()
    {
        if (label == null)
        {
            return;
        }
        if (mValue.Length == 0 && !isSelected)
        {
            label.text = mDefaultText;
        }
        else
        {
            label.text = inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
        }
    }

    public void Submit()
    {
        current = this;
        EventDelegate.Execute(onSubmit);
        current = null;
    }

    void Start()
    {
        UpdateLabel();
    }

    // UICamera selects the field that is pressed.
    void OnSelect(bool isSelected)
    {
        this.isSelected = isSelected;
    }

    // The return key submits the selected field.
    void Update()
    {
        // Only Return submits here; NGUI submits on KeypadEnter as well.
        if (isSelected && Input.GetKeyDown(KeyCode.Return))
        {
            Submit();
        }
    }
}
