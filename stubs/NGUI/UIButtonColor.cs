// Stand-in for NGUI's UIButtonColor: a button's state (normal, hover, pressed, disabled) that
// tints the target widget.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public GameObject tweenTarget;
    [SerializeField] Color hover = new Color(0.88f, 0.88f, 0.88f, 1f);
    [SerializeField] Color pressed = new Color(0.72f, 0.72f, 0.72f, 1f);
    [SerializeField] Color disabledColor = Color.grey;

    protected State mState = State.Normal;
    bool mColorSaved;
    Color mDefaultColor;

    public State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    public virtual bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    UIWidget targetWidget
    {
        get
        {
            GameObject go = tweenTarget != null ? tweenTarget : gameObject;
            return go.GetComponent<UIWidget>();
        }
    }

    public Color defaultColor
    {
        get
        {
            SaveColor();
            return mDefaultColor;
        }
        set
        {
            mColorSaved = true;
            mDefaultColor = value;
        }
    }

    void SaveColor()
    {
        if (mColorSaved) return;
        UIWidget w = targetWidget;
        mDefaultColor = w != null ? w.color : Color.white;
        mColorSaved = true;
    }

    /// <summary>
    /// The color is set at once and 'instant' is ignored, while NGUI's UIButtonColor tweens toward
    /// it with a TweenColor unless instant is true.
    /// </summary>
    public virtual void SetState(State state, bool instant)
    {
        SaveColor();
        mState = state;
        UIWidget w = targetWidget;
        if (w == null) return;
        switch (state)
        {
            case State.Hover: w.color = hover; break;
            case State.Pressed: w.color = pressed; break;
            case State.Disabled: w.color = disabledColor; break;
            default: w.color = mDefaultColor; break;
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
    }
}
