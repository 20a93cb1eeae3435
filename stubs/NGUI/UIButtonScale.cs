// Stand-in for NGUI's UIButtonScale: scales the target while the button is pressed.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    Vector3 mScale;
    bool mStarted;

    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        mScale = tweenTarget.localScale;
    }

    void OnDisable()
    {
        if (mStarted && tweenTarget != null) tweenTarget.localScale = mScale;
    }

    /// <summary>
    /// Unlike NGUI's UIButtonScale, this sets no hover scale and no ease-in-out method on the
    /// tween.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        Start();
        TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale);
    }
}
