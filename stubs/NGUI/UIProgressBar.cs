// Stand-in for NGUI's UIProgressBar: a 0..1 value (optionally in steps) that fills the foreground
// widget and calls the onChange list when it changes.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public delegate void OnDragFinished();

    public static UIProgressBar current;

    public OnDragFinished onDragFinished;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public Transform thumb;
    public UIWidget foregroundWidget;
    public int numberOfSteps = 0;

    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set { Set(value, true); }
    }

    protected void Set(float input, bool notify)
    {
        float before = value;
        mValue = Mathf.Clamp01(input);
        float after = value;
        if (before == after) return;
        ForceUpdate();
        if (notify && current == null)
        {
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
    }

    /// <summary>Shows the value: a foreground sprite's fill, or the foreground's draw region.</summary>
    void ForceUpdate()
    {
        UIBasicSprite sprite = foregroundWidget as UIBasicSprite;
        if (sprite == null) return;
        if (sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = value;
        else sprite.drawRegion = new Vector4(0f, 0f, value, 1f);
    }

    /// <summary>Replaces the onChange list with the one action.</summary>
    public void SetOnChangeAction(Action action)
    {
        EventDelegate.Set(onChange, action);
    }

    public void AddOnChangeAction(Action action)
    {
        EventDelegate.Add(onChange, action);
    }

    /// <summary>The end of a drag of the bar.</summary>
    protected virtual void OnDragEnd()
    {
        if (onDragFinished != null) onDragFinished();
    }
}
