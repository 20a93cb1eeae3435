// Stand-in for NGUI's UIToggle: an on/off value; a click flips it; toggles of the same non-zero
// group turn each other off; a change calls the onChange list.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] bool mIsActive = false;

    public bool value
    {
        get { return mIsActive; }
        set { Set(value); }
    }

    void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    public void Set(bool state)
    {
        // The last one on in a group stays on.
        if (!state && group != 0 && mIsActive && GetActiveToggle(group) == this) return;
        if (mIsActive == state) return;

        if (state && group != 0)
        {
            foreach (UIToggle other in list.ToArray())
            {
                if (other != this && other.group == group && other.mIsActive)
                {
                    other.mIsActive = false;
                    other.Changed();
                }
            }
        }
        mIsActive = state;
        Changed();
    }

    void Changed()
    {
        if (current != null) return;
        current = this;
        try
        {
            EventDelegate.Execute(onChange);
        }
        finally
        {
            current = null;
        }
    }

    static UIToggle GetActiveToggle(int group)
    {
        foreach (UIToggle t in list)
        {
            if (t != null && t.group == group && t.mIsActive) return t;
        }
        return null;
    }

    /// <summary>Replaces the onChange list with the one action.</summary>
    public void SetOnChangeAction(Action action)
    {
        EventDelegate.Set(onChange, action);
    }
}
