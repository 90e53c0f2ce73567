/*
 * Reveals a UILabel's text one character per timer tick, like a typewriter caption. Initialize
 * wraps the text under Japanese line-start rules, sets up a CallBackPerInterval whose ticks call
 * moveNextChar, and shows the empty prefix at once. From then on, UpdateLabel fires onStart at the
 * first character, onUpdate on every step with the shown text, and onComplete together with a
 * timer stop at the end. showAll jumps straight to the end, and ClearText blanks the label and
 * stops the timer.
 */
using System;
using UnityEngine;
using GameKit;
[RequireComponent(typeof(UILabel))]
public class CaptionLabelFunction : MonoBehaviour
{
    UILabel label;
    private CallBackPerInterval callbackPerInterval;
    private string text;
    private Action onStart;
    private Action<string> onUpdate;
    private Action onComplete;
    private int subStringLength = 0;

    /// <summary>
    /// Characters that may not start a wrapped line: WrappedText pulls the previous character down
    /// onto any line that begins with one of them.
    /// </summary>
    private static readonly string simbols = "、。）」』！？ぁぃぅぇぉっゃゅょゎァィゥェォッャュョヮヵヶ";
    public void ClearText()
    {
        // Does nothing until Initialize has set both fields.
        if (callbackPerInterval != null && label != null)
        {
            subStringLength = 0;
            text = string.Empty;
            label.text = string.Empty;
            callbackPerInterval.Doing = false;
        }
    }

    public void Initialize(string text, Action onStart, Action<string> onUpdate, Action onComplete,float interval=0.1f)
    {
        // The label has to be fetched before WrappedText runs, because wrapping goes through it.
        label = ComponentUtil.GetComponent<UILabel>(this.gameObject);
        this.text = WrappedText(text);
        this.onStart = onStart;
        this.onUpdate = onUpdate;
        this.onComplete = onComplete;
        subStringLength = 0;
        this.callbackPerInterval = ComponentUtil.GetComponent<CallBackPerInterval>(this.gameObject);
        this.callbackPerInterval.Callback = moveNextChar;
        this.callbackPerInterval.Doing = true;
        this.callbackPerInterval.Interval = interval;
        UpdateLabel();
    }

    void moveNextChar()
    {
        this.subStringLength += 1;
        UpdateLabel();
    }

    public void showAll()
    {
        if (!string.IsNullOrEmpty(text))
        {
            this.subStringLength = this.text.Length;
        }
        UpdateLabel();
    }

    void UpdateLabel()
    {
        if (!string.IsNullOrEmpty(this.text))
        {
            // Clamping keeps extra ticks after the end at full length. Newlines inserted by
            // wrapping count as characters, so each one takes a tick.
            if (subStringLength >= text.Length)
            {
                this.subStringLength = text.Length;
            }

            if (this.subStringLength <= text.Length)
            {
                this.label.text = this.text.Substring(0, this.subStringLength);
                if (this.subStringLength == 1)
                {
                    OnFirstChar();
                }
                OnAnyChar();
                // This runs on every call at full length, so calling showAll after the end fires
                // onComplete again.
                if (this.subStringLength >= this.text.Length)
                {
                    OnEndChar();
                }
            }
        }
        else
        {
            this.label.text = string.Empty;
            // Empty text finishes at once: onStart, onUpdate with an empty string, and onComplete
            // all fire in this same call.
            OnFirstChar();
            OnAnyChar();
            OnEndChar();
        }
    }

    void OnFirstChar()
    {
        if (onStart != null)
        {
            onStart();
            // Cleared so that onStart runs only once per Initialize.
            onStart = null;
        }
    }

    void OnAnyChar()
    {
        if (onUpdate != null)
        {
            onUpdate(label.text);
        }
    }

    void OnEndChar()
    {
        callbackPerInterval.Doing = false;
        // Covers showAll being called before the first tick, so onStart still runs, just before
        // onComplete.
        if (onStart != null)
        {
            OnFirstChar();
        }
        if (onComplete != null)
        {
            onComplete();
        }
    }

    public bool IsCaptioning()
    {
        bool captioning = false;
        if (!string.IsNullOrEmpty(this.text))
        {
            if (subStringLength < text.Length)
            {
                captioning = true;
            }
        }
        return captioning;
    }

    string WrappedText(string text)
    {
        string result = string.Empty;
        if (!label.Wrap(text, out result))
        {
            result = text;
        }

        if (result.Equals(text))
        {
            return text;
        }

        // Example: the wrapped lines "ab" and "。c" become "a" and "b。c".
        string[] strs = result.Split('\n');
        string newStr = strs[0];
        for (int ix = 1; ix < strs.Length; ix++)
        {
            string first = strs[ix];
            string before = first.Length > 0 ? first[0].ToString() : string.Empty;
            if (before.Length > 0 && newStr.Length > 0 && simbols.IndexOf(before)>=0)
            {
                //下一个是特殊字符；
                string beforeStr = newStr.Substring(newStr.Length-1, 1);
                newStr = newStr.Substring(0, newStr.Length - 1);

                first = beforeStr + first;
            }
            newStr += "\n";
            newStr += first;
        }

        return newStr;
    }

}
