// Stand-in for NGUI's UIButton: a clickable button; a click calls its onClick list; its state
// picks the target sprite's name.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    bool mEnabled = true;

    public override bool isEnabled
    {
        // A flag kept here replaces NGUI's check of the button's collider, so turning the collider
        // off elsewhere does not disable the button.
        get { return enabled && mEnabled; }
        set
        {
            mEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite == null) return;
        string name;
        switch (state)
        {
            case State.Hover: name = hoverSprite; break;
            case State.Pressed: name = pressedSprite; break;
            case State.Disabled: name = disabledSprite; break;
            default: name = normalSprite; break;
        }
        if (!string.IsNullOrEmpty(name)) sprite.spriteName = name;
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = null;
        }
    }
}
