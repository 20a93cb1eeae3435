/*
 * Turns NGUI press and drag events into swipe, pinch and click callbacks. OnPress keeps a list of
 * pressed objects, and the list's size picks the state: 0 gives Swipe, 1 gives WaitNextTouch for
 * 0.05 s of real time, and 2 gives Pinch. Update falls back from WaitNextTouch to Swipe once that
 * window passes. OnDrag forwards raw deltas in Swipe, a zoom delta in Pinch and nothing while
 * waiting. The public overloads let other objects forward their own events here.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISwipeArea : MonoBehaviour
{
    public enum State
    {
        Swipe,
        Pinch,
        WaitNextTouch,
    }
    
    public UIEventListener.VectorDelegate SwipeAction;
    public UIEventListener.FloatDelegate PinchAction;
    public UIEventListener.VoidDelegate ClickAction;

    public State CurrentState = State.Swipe;
    public bool Pressed = false;

    /// <summary>
    /// Pressed objects in press order. The same object can appear more than once.
    /// </summary>
    private List<GameObject> mTouches = new List<GameObject>();
    /// <summary>
    /// Last finger distance scaled by 0.01. A value of 0 means there is no baseline yet.
    /// </summary>
    private float mLastFingersDist = 0;
    private float mPressWaitTime = 0;

    void OnEnable()
    {
        mTouches.Clear();
    }

    void OnDisable()
    {
        mTouches.Clear();
    }

    void OnPress(bool pressed)
    {
        OnPress(gameObject, pressed);
    }

    public void OnPress(GameObject obj, bool pressed)
    {
        Pressed = pressed;

        if (pressed)
        {
            mTouches.Add(obj);
        }
        else
        {
            // A release removes the first matching entry, and an object that was never pressed
            // changes nothing.
            for (int i = 0; i < mTouches.Count; ++i)
            {
                if (mTouches[i] == obj)
                {
                    mTouches.Remove(obj);
                    break;
                }
            }
        }

        // With three or more touches the state is left unchanged.
        switch (mTouches.Count)
        {
            case 0:
                {
                    CurrentState = State.Swipe;
                    mLastFingersDist = 0;
                }
                break;

            case 1:
                {
                    CurrentState = State.WaitNextTouch;
                    // For example, a press at 10.00 s waits until 10.05 s for a second finger.
                    mPressWaitTime = 0.05f + RealTime.time;
                    mLastFingersDist = 0;
                }
                break;

            case 2:
                {
                    CurrentState = State.Pinch;
                }
                break;
        }
    }

    void OnDrag(Vector2 delta)
    {
        OnDrag(null, delta);
    }

    public void OnDrag(GameObject obj, Vector2 delta)
    {
        // Drags in WaitNextTouch are dropped, so the first finger does not swipe before a second
        // one can land.
        switch (CurrentState)
        {
            case State.Swipe:
                {
                    if (SwipeAction != null)
                    {
                        SwipeAction.Invoke(gameObject, delta);
                    }
                }
                break;
                
            case State.Pinch:
                {
                    if (PinchAction != null)
                    {
                        PinchAction.Invoke(gameObject, CalcZoomDelta());
                    }
                }
                break;
        }
    }

    void Update()
    {
        if (CurrentState == State.WaitNextTouch && mPressWaitTime < RealTime.time)
        {
            CurrentState = State.Swipe;
        }
    }

    /// <summary>
    /// The first call after a reset only records the baseline and returns 0. For example, 200 px
    /// gives 2.0, and a later 250 px gives 2.5, so the call returns 0.5.
    /// </summary>
    private float CalcZoomDelta()
    {
        Vector2 fingerPos1, fingerPos2;
        if (GetPinchFingers(out fingerPos1, out fingerPos2))
        {
            float dist = Vector2.Distance(fingerPos1, fingerPos2) * 0.01f;
            if (mLastFingersDist == 0)
            {
                mLastFingersDist = dist;
            }
            else
            {
                float delta = dist - mLastFingersDist;
                mLastFingersDist = dist;
                return delta;
            }
        }
        else
        {
            mLastFingersDist = 0;
        }
        
        return 0;
    }

    /// <summary>
    /// Matches mTouches against UICamera.activeTouches by pressed object, skipping the touch
    /// already used for f1. Vector2.zero marks f1 as unset, so a finger exactly at (0,0) is treated
    /// as missing.
    /// </summary>
    private bool GetPinchFingers(out Vector2 f1, out Vector2 f2)
    {
        f1 = Vector2.zero;
        f2 = Vector2.zero;

        int firstFingerIndex = -1;
        for (int i = 0; i < mTouches.Count; ++i)
        {
            for (int j = 0; j < UICamera.activeTouches.Count; ++j)
            {
                if (firstFingerIndex == j)
                {
                    continue;
                }

                if (mTouches[i] == UICamera.activeTouches[j].pressed)
                {
                    if (f1 == Vector2.zero)
                    {
                        f1 = UICamera.activeTouches[j].pos;
                        firstFingerIndex = j;
                        break;
                    }
                    else
                    {
                        f2 = UICamera.activeTouches[j].pos;
                        return true;
                    }
                }
            }
        }

        return false; 
    }

    void OnClick()
    {
        // ClickAction is invoked with null instead of this object.
        if (ClickAction != null)
            ClickAction(null);
    }
}
