/*
 * Drives one land entry of the dispatch page through five states, showing the matching buttons,
 * the land title and the base dispatch time. SetDispatchData resets every button, stops any
 * running timer and then turns on the parts for the new state. In Dispatching, a coroutine
 * refreshes the instant-complete cash price each second until the end time passes, then switches
 * the entry to Complete. Clicks call back into the page through the two actions, which the list
 * row assigns.
 */
using M2;
using SytaVia;
using System;
using System.Collections;
using UnityEngine;

public class UIDispatchLandBundleData : MonoBehaviour
{
    public enum DispatchState
    {
        Ready,
        NotReady,
        Dispatching,
        Complete,
        NeedTownLevel
    }

    public UIEventListener ReadyDispatchListenter;
    public UIEventListener CancelDispatchListenter;
    public UIEventListener CompleteDispatchListenter;
    public UIEventListener GetDispatchListenter;
    public GameObject LockRoot;
    public UILabel NeedTownLevelLabel;
    public UIGoodsPointButton CompletePoint;
    public UILabel LandTitleLabel;
    public UILabel DispatchTimeLabel;

    /// <summary>
    /// Set by the owning list row. Ready receives the current land number and Complete receives the
    /// instant-complete price.
    /// </summary>
    [NonSerialized]
    public Action<int> DispatchReadyAction;
    [NonSerialized]
    public Action<int> DispatchCompleteAction;

    private UIDispatchLandBundleData.DispatchState mCurrentState;
    private int mCurrentIndex;
    private int mCurrentTeamIndex;
    private Coroutine mUpdateTimeCoroutine;

    public UIDispatchLandBundleData()
    {
    }

    public void Awake()
    {
        ReadyDispatchListenter.onClick = OnClickDispatchReady;
        CompleteDispatchListenter.onClick = OnClickDispatchComplete;
    }

    public void SetDispatchData(DispatchState state, int index, int teamIndex)
    {
        mCurrentState = state;
        mCurrentIndex = index;
        mCurrentTeamIndex = teamIndex;

        // Every button is hidden and Ready is re-enabled first, so each state starts from the same
        // baseline and only turns on what it needs.
        ReadyDispatchListenter.gameObject.SetActive(false);
        CancelDispatchListenter.gameObject.SetActive(false);
        CompleteDispatchListenter.gameObject.SetActive(false);
        GetDispatchListenter.gameObject.SetActive(false);

        GUIHelper.UpdateButtonEnable(ReadyDispatchListenter, true, true);

        // Stops a timer left from an earlier Dispatching state, so it cannot overwrite this entry
        // or flip it to Complete.
        if (mUpdateTimeCoroutine != null) 
        {
            StopCoroutine(mUpdateTimeCoroutine);
        }

        LockRoot.SetActive(false);

        switch (state)
        {
            case UIDispatchLandBundleData.DispatchState.Ready:
                {
                    ReadyDispatchListenter.gameObject.SetActive(true);
                }
                break;
            case UIDispatchLandBundleData.DispatchState.NotReady:
                {
                    ReadyDispatchListenter.gameObject.SetActive(true);
                    GUIHelper.UpdateButtonEnable(ReadyDispatchListenter,false,true);
                }
                break;
            case UIDispatchLandBundleData.DispatchState.Dispatching:
                {
                    CancelDispatchListenter.gameObject.SetActive(true);
                    CompleteDispatchListenter.gameObject.SetActive(true);

                    mUpdateTimeCoroutine = StartCoroutine(Co_UpdateTimer());
                }
                break;
            case UIDispatchLandBundleData.DispatchState.Complete:
                {
                    GetDispatchListenter.gameObject.SetActive(true);
                }
                break;
            case UIDispatchLandBundleData.DispatchState.NeedTownLevel:
                {
                    // Locked lands still show the Ready button, but greyed out under the lock
                    // overlay.
                    LockRoot.SetActive(true);
                    ReadyDispatchListenter.gameObject.SetActive(true);
                    GUIHelper.UpdateButtonEnable(ReadyDispatchListenter, false, true);

                    this.NeedTownLevelLabel.text = M2Util.OutputStringFormat(M2StrID.REQUIRE_TOWN_LEVEL, GDispatchHelper.GetDispatchLandOpenTownLevel(index));
                }
                break;
        }

        this.LandTitleLabel.text = GDispatchHelper.GetStageName(mCurrentIndex);

        // The table time is in minutes: 90 becomes a TimeSpan of 1 h 30 min 0 s for the label.
        int dispatchTime = GDispatchHelper.GetLandDispatchTime(mCurrentIndex);
        TimeSpan span = new TimeSpan(0, dispatchTime, 0);

        this.DispatchTimeLabel.text = M2Util.OutputStringFormat(M2StrID.DISPATCH_NEED_TIME, span.Hours, span.Minutes, span.Seconds);
    }

    private IEnumerator Co_UpdateTimer()
    {
        DateTime endTime = Player.Instance.GetDispatchLandTime(mCurrentTeamIndex);

        while(true)
        {
            // The loop runs once a second on real time, and the price is recomputed each tick from
            // the end time.
            var timeDiff = TimeUtil.GetDiffRemainTime(endTime);
            if (timeDiff.TotalSeconds > 0)
            {
                this.CompletePoint.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
                this.CompletePoint.SetLabel(M2StrID.DISPATCH_COMPLETE);
                this.CompletePoint.SetEventIcon(false);
                this.CompletePoint.SetValue(ItemCategory.CASH, GDispatchHelper.GetDispatchInstantCompletePrice(endTime), true, false, false);

                yield return new WaitForSecondsRealtime(1);
            }
            else
            {
                // Once the end time passes, the entry switches to Complete, which shows the reward
                // button, and the loop ends.
                SetDispatchData(DispatchState.Complete, this.mCurrentIndex, mCurrentTeamIndex);
                yield break;
            }
        }
    }

    public void OnClickDispatchReady(GameObject obj)
    {
        DispatchReadyAction(mCurrentIndex);
    }

    public void OnClickDispatchComplete(GameObject obj)
    {
        // Checks that the player can pay the price currently on the button before asking the page
        // to complete the dispatch instantly for that amount.
        if (!Player.Instance.CheckGoods(CompletePoint.Point.CurrentType, CompletePoint.Point.GetValueAmount(), true))
        {
            return;
        }

        DispatchCompleteAction((int)this.CompletePoint.Point.GetValueAmount());
    }
}
