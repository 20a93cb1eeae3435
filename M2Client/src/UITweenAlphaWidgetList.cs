/*
 * Cross-fades a list of widgets one after another in an endless loop driven by Time.time. Begin
 * adds or reuses the component on a GameObject, replaces the list, marks it dirty and enables it.
 * Each Update first prunes the list, then ProcessAlpha fades the current widget in and the
 * previous one out, and sets every other widget to zero. With one or no widgets left, the
 * component disables itself instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2Client;

//용도 : UIWidget List 의 Alpha Tween 을 돌린다.

public class UITweenAlphaWidgetList : MonoBehaviour
{
    /// <summary>
    /// Set by SetWidgets, so inactive widgets are pruned only on the first Update after a new list;
    /// widgets deactivated later stay in the cycle.
    /// </summary>
    bool mWidgetListDirty;
    List<UIWidget> mWidgetList = new List<UIWidget>();


    public float From = 0.0f;
    public float To = 1.0f;

    public float Interval = 1.0f;
    public AnimationCurve AnimationCurve = AnimationCurveUtil.MakeCurve(0, 0);


    /// <summary>
    /// Length of one widget's slot, which is Interval plus the time of the curve's last key; for
    /// example, 1 + 0.5 = 1.5 seconds.
    /// </summary>
    float GetIntervalLength()
    {
        return Interval + AnimationCurve[AnimationCurve.length - 1].time;
    }


    void Update()
    {
        if (ProcessVerifyWidgetList() == false)
        {
            return;
        }

        ProcessAlpha();
    }

    bool ProcessVerifyWidgetList()
    {
        for (int i = mWidgetList.Count - 1; i >= 0; --i)
        {
            if (mWidgetList[i] == null)
            {
                mWidgetList.RemoveAt(i);
            }
            else if (mWidgetListDirty == true && mWidgetList[i].gameObject.activeSelf == false)
            {
                mWidgetList.RemoveAt(i);
            }
        }

        if (mWidgetListDirty == true)
        {
            mWidgetListDirty = false;
        }

        // A lone survivor is left fully visible before the component turns itself off.
        if (mWidgetList.Count <= 1)
        {
            if (mWidgetList.Count == 1)
            {
                mWidgetList[0].alpha = 1.0f;
            }

            this.enabled = false;

            return false;
        }

        return true;
    }

    void ProcessAlpha()
    {
        

        // Example with 3 widgets and 1.5-second slots at Time.time 5.0: 5.0 % 4.5 = 0.5, and 0.5 /
        // 1.5 gives index 0. beforeIndex -1 wraps to 2, the curve is evaluated at 5.0 % 1.5 = 0.5,
        // and widget 1 is set to 0.
        int index = (int)(Time.time % (GetIntervalLength() * mWidgetList.Count) / GetIntervalLength());
        int beforeIndex = index - 1;

        if (beforeIndex < 0)
        {
            beforeIndex = mWidgetList.Count + beforeIndex;
        }

        float time = Time.time % GetIntervalLength();
        float curve = AnimationCurve.Evaluate(time);
        float alpha = Mathf.Lerp(From, To, curve);

        for (int i = 0; i < mWidgetList.Count; ++i)
        {
            if (index == i)
            {
                mWidgetList[i].alpha = alpha;
            }
            else if (beforeIndex == i)
            {
                // The previous widget gets To minus the current alpha, so the two alphas add up to
                // To during the hand-over.
                mWidgetList[i].alpha = To - alpha;
            }
            else
            {
                mWidgetList[i].alpha = 0;
            }
        }
    }


    void SetWidgets(UIWidget[] widgets)
    {
        mWidgetList.Clear();


        for (int i = 0; i < widgets.Length; ++i)
        {
            mWidgetList.Add(widgets[i]);
        }

        mWidgetListDirty = true;
    }



    public static void Begin(GameObject obj, params UIWidget[] widgets)
    {
        var tweener = obj.SafeGetComponent<UITweenAlphaWidgetList>();
        tweener.SetWidgets(widgets);

        tweener.enabled = true;
    }
}
