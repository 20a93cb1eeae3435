// Stand-in for NGUI's UIInput: a text field that keeps its value (cut to the character limit and
// checked by its validation), shows it or the default text on its label, and calls onChange when
// the value changes and onSubmit on submit.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the field's text and fires its events, but has no typing, caret or touch keyboard:
/// keyboardType and onReturnKey are stored and read by nothing here, whereas NGUI uses them to open
/// and drive the touch keyboard.
/// </summary>
public class UIInput : MonoBehaviour
{
    public enum KeyboardType
    {
        Default,
        ASCIICapable,
        NumbersAndPunctuation,
        URL,
        NumberPad,
        PhonePad,
        NamePhonePad,
        EmailAddress,
    }

    public enum OnReturnKey
    {
        Default,
        Submit,
        NewLine,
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

    public UILabel label;
    public int characterLimit = 0;
    public KeyboardType keyboardType = KeyboardType.Default;
    public OnReturnKey onReturnKey = OnReturnKey.Default;
    public Validation validation = Validation.None;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    [SerializeField] string mValue = "";
    [SerializeField] string mDefaultText = "";
    [SerializeField] Color mDefaultColor = new Color(0.7f, 0.7f, 0.7f, 1f);
    [SerializeField] Color mActiveTextColor = Color.white;

    public string value
    {
        get { return mValue; }
        set
        {
            string v = Validate(value ?? "");
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) return;
            mValue = v;
            UpdateLabel();
            Fire(onChange);
        }
    }

    public string defaultText
    {
        get { return mDefaultText; }
        set
        {
            mDefaultText = value ?? "";
            UpdateLabel();
        }
    }

    public Color defaultColor
    {
        get { return mDefaultColor; }
        set
        {
            mDefaultColor = value;
            UpdateLabel();
        }
    }

    void UpdateLabel()
    {
        if (label == null) return;
        bool empty = string.IsNullOrEmpty(mValue);
        label.text = empty ? mDefaultText : mValue;
        label.color = empty ? mDefaultColor : mActiveTextColor;
    }

    string Validate(string text)
    {
        if (validation == Validation.None) return text;
        var sb = new System.Text.StringBuilder();
        foreach (char c in text)
        {
            bool ok;
            switch (validation)
            {
                case Validation.Integer: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0); break;
                case Validation.Float: ok = char.IsDigit(c) || (c == '-' && sb.Length == 0) || (c == '.' && sb.ToString().IndexOf('.') < 0); break;
                case Validation.Alphanumeric: ok = char.IsLetterOrDigit(c); break;
                case Validation.Username: ok = char.IsLetterOrDigit(c) || c == '_'; break;
                // This stub only filters characters; NGUI's Name validation also capitalises the
                // first letter of each word and lowers the rest.
                case Validation.Name: ok = char.IsLetter(c) || c == ' ' || c == '\''; break;
                default: ok = c != '/' && c != '\\' && c != ':' && c != '*' && c != '?' && c != '"' && c != '<' && c != '>' && c != '|'; break;
            }
            if (ok) sb.Append(validation == Validation.Username ? char.ToLowerInvariant(c) : c);
        }
        return sb.ToString();
    }

    void Fire(List<EventDelegate> list)
    {
        if (current != null) return;
        current = this;
        try
        {
            EventDelegate.Execute(list);
        }
        finally
        {
            current = null;
        }
    }

    /// <summary>The return key: calls the onSubmit list.</summary>
    public void Submit()
    {
        Fire(onSubmit);
    }

    public void AddOnChangeAction(Action action)
    {
        EventDelegate.Add(onChange, action);
    }

    public void AddOnSubmitAction(Action action)
    {
        EventDelegate.Add(onSubmit, action);
    }

    void Start()
    {
        UpdateLabel();
    }
}
