// Stand-in for NGUI's UITweener: the base of tweens. On the frame loop (Update) it moves its
// factor from 0 to 1 over 'duration' seconds after 'delay' (in real time when ignoreTimeScale),
// eases it by 'method' and 'animationCurve', hands it to OnUpdate, and when a one-shot tween ends
// it disables itself and calls its onFinished list.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public AnimationCurve animationCurve = DefaultCurve();
    public bool ignoreTimeScale = true;
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    /// <summary>
    /// When true (the default), an action given by SetOnFinishedAction is called once and then
    /// dropped; when false it stays and is called at the end of every play.
    /// </summary>
    public bool DisableDirty = true;

    bool mStarted;
    float mStartTime;
    float mFactor;
    float mDirection = 1f;
    bool mNotUpdateInClipping;
    Action mFinishedAction;

    static AnimationCurve DefaultCurve()
    {
        return new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    }

    /// <summary>Per second: +1/duration forward, -1/duration in reverse.</summary>
    float amountPerDelta
    {
        get { return (duration > 0f ? 1f / duration : 1000f) * mDirection; }
    }

    protected virtual void Start()
    {
        Update();
    }

    protected void Update()
    {
        if (mNotUpdateInClipping && IsClipped()) return;

        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? RealTime.time : Time.time;

        if (!mStarted)
        {
            delta = 0f;
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime) return;

        mFactor += duration == 0f ? mDirection : amountPerDelta * delta;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            Finished();
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    void Finished()
    {
        if (current != null) return;
        current = this;
        try
        {
            EventDelegate.Execute(onFinished);
            if (mFinishedAction != null)
            {
                Action action = mFinishedAction;
                if (DisableDirty) mFinishedAction = null;
                action();
            }
        }
        finally
        {
            current = null;
        }
    }

    /// <summary>Whether the object lies outside its panel's clipped view.</summary>
    bool IsClipped()
    {
        UIPanel panel = GetComponentInParent<UIPanel>();
        return panel != null && panel.hasClipping && !panel.IsVisible(transform.position);
    }

    /// <summary>With true, the tween waits while its object is clipped out of its panel's view.</summary>
    public void SetNotUpdateInClipping(bool value)
    {
        mNotUpdateInClipping = value;
    }

    /// <summary>Replaces the action called when the tween finishes.</summary>
    public void SetOnFinishedAction(Action action)
    {
        mFinishedAction = action;
    }

    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn:
                val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
                break;
            case Method.EaseOut:
                val = Mathf.Sin(0.5f * Mathf.PI * val);
                break;
            case Method.EaseInOut:
                val = 0.5f - 0.5f * Mathf.Cos(Mathf.PI * val);
                break;
            case Method.BounceIn:
                val = 1f - Bounce(1f - val);
                break;
            case Method.BounceOut:
                val = Bounce(val);
                break;
        }
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
    }

    /// <summary>A ball dropped from 1 to 0 that bounces three times, rising less each time.</summary>
    static float Bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
        Update();
    }

    public void PlayForward() { Play(true); }

    /// <summary>Back to the start of the current direction, waiting for the delay again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>
    /// The object's tween of type T (added if missing), restarted forward from 0 over 'duration'.
    /// </summary>
    public static T Begin<T>(GameObject go, float duration, float delay = 0f) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.duration = duration;
        comp.delay = delay;
        comp.style = Style.Once;
        comp.animationCurve = DefaultCurve();
        comp.onFinished.Clear();
        comp.mFinishedAction = null;
        comp.enabled = true;
        return comp;
    }
}

