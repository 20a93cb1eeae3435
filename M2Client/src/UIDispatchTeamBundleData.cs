/*
 * Shows one dispatch team entry: a team label, then either a create prompt, a locked prompt with
 * the required town level, or the dispatched NPCs in five pooled slots with a remaining-time label
 * and a progress slider. The slot pool is built lazily through Slots and released in OnDisable. In
 * Dispatching, a coroutine ticks once a real second until the end time passes, then fills the
 * slider and shows the indicator. Clicks report the 0-based team index to the page.
 */
using M2;
using SytaVia;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDispatchTeamBundleData : MonoBehaviour, IUseUIPool
{
    private UISlot[] mSlots;

    public enum DispatchState
    {
        DispatchCreate,
        Dispatching,
        NeedTownLevel
    }
    public GameObject SelectTeam;
    public GameObject DispatchRoot;
    public UILabel DispatchTeamLabel;
    public UILabel RemainTimeLabel;
    public UISlider RemainTimeSlider;
    public Transform SlotRoot;
    public GameObject DispatchCreateRoot;
    public GameObject NeedTownLevelRoot;
    public UILabel NeedTownLevelLabel;
    public UIEventListener SelectTeamListenter;
    public GameObject Indicator;

    [NonSerialized]
    public Action<int> DispatchSelectTeamAction;

    private UIDispatchTeamBundleData.DispatchState mCurrentState;
    private int mCurrentIndex;
    private Coroutine mUpdateTimeCoroutine;

    /// <summary>
    /// Builds the pool whenever mSlots reports IsEmpty, so callers need not call SetPool first.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty())
            {
                SetPool();
            }
            return mSlots;
        }
    }

    /// <summary>
    /// Pools five UISlot instances under SlotRoot and lays them out with GUIHelper.SetPositionSlot,
    /// passing 100 for both size arguments.
    /// </summary>
    public void SetPool()
    {
        const int wideSize = 100;
        const int amountOfSlot = 5;
        const int specificCount = 1;

        UIMgr.Instance.SetPools<UISlot, UIDispatchTeamBundleData>(ref mSlots, this, SlotRoot.transform, amountOfSlot);
        GUIHelper.SetPositionSlot(wideSize, wideSize, amountOfSlot, specificCount, mSlots, false);
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
    }

    public void Awake()
    {
        SelectTeamListenter.onClick = OnClickSelectTeam;
    }

    private void OnDisable()
    {
        // The slots go back to the UI pool whenever this entry is disabled.
        FreePool();
    }

    public void SetDispatchData(DispatchState state, int index)
    {
        // Every root, the selection and the indicator are hidden and any old timer is stopped.
        // SetSelectTeam therefore has to be called after this to show the highlight.
        SelectTeam.SetActive(false);
        DispatchCreateRoot.SetActive(false);
        DispatchRoot.SetActive(false);
        NeedTownLevelRoot.SetActive(false);
        Indicator.SetActive(false);

        if (mUpdateTimeCoroutine != null)
        {
            StopCoroutine(mUpdateTimeCoroutine);
        }

        this.mCurrentState = state;
        this.mCurrentIndex = index - 1;
        this.DispatchTeamLabel.text = M2Util.OutputStringFormat(M2StrID.DISPATCH_TEAM, index);

        switch (state)
        {
            case UIDispatchTeamBundleData.DispatchState.DispatchCreate:
                {
                    DispatchCreateRoot.SetActive(true);
                }
                break;
            case UIDispatchTeamBundleData.DispatchState.Dispatching:
                {
                    DispatchRoot.SetActive(true);

                    SetNpcSlot();

                    mUpdateTimeCoroutine = StartCoroutine(Co_UpdateTimer());
                }
                break;
            case UIDispatchTeamBundleData.DispatchState.NeedTownLevel:
                {
                    this.NeedTownLevelRoot.SetActive(true);
                    this.NeedTownLevelLabel.text = M2Util.OutputStringFormat(M2StrID.REQUIRE_TOWN_LEVEL, GDispatchHelper.GetDispatchTeamOpenTownLevel(index));
                }
                break;
        }
    }

    private IEnumerator Co_UpdateTimer()
    {
        // The end time and the full duration are both looked up by team. The duration is the land
        // table time, in minutes, for the land the team was sent to.
        DateTime endTime = Player.Instance.GetDispatchLandTime(mCurrentIndex);
        int maxTime = GDispatchHelper.GetLandDispatchTime(Player.Instance.GetDispatchTableId(mCurrentIndex));

        while (true)
        {
            var timeDiff = TimeUtil.GetDiffRemainTime(endTime);
            if (timeDiff.TotalSeconds > 0)
            {
                this.RemainTimeLabel.text = M2Util.OutputStringFormat(M2StrID.DISPATCH_REMAIN_TIME_NUM, timeDiff.Hours, timeDiff.Minutes, timeDiff.Seconds);
                // Progress is the share of the duration already elapsed: 15 of 60 minutes left
                // gives 1 - 15/60 = 0.75.
                this.RemainTimeSlider.value = 1f - ((float)timeDiff.TotalMinutes / maxTime);

                yield return new WaitForSecondsRealtime(1);
            }
            else
            {
                // Once time is up, the slider is forced full, the indicator is shown and the loop
                // ends.
                this.RemainTimeLabel.text = M2Util.OutputStringFormat(M2StrID.DISPATCH_REMAIN_TIME_NUM, timeDiff.Hours, timeDiff.Minutes, timeDiff.Seconds);
                this.RemainTimeSlider.value = 1f;
                Indicator.SetActive(true);

                yield break;
            }
        }
    }

    private void SetNpcSlot()
    {
        // NPCs fill the slots in order and leftover slots are reset. With three NPCs, slots 0 to 2
        // show them and slots 3 and 4 are cleared. Only as many NPCs as there are slots are shown.
        var npcList = Player.Instance.GetFindTeamDispatchNpcList(mCurrentIndex);
        for (int i = 0; i < Slots.Length; i++)
        {
            if (i < npcList.Count)
            {
                Slots[i].SetClassByClassData(Player.Instance.GetNpcClassData(npcList[i]));
            }
            else
            {
                Slots[i].ResetSlot();
            }
        }
    }

    public void SetSelectTeam()
    {
        SelectTeam.SetActive(true);
    }

    public void OnClickSelectTeam(GameObject obj)
    {
        // Locked teams ignore clicks.
        if (this.NeedTownLevelRoot.activeSelf == true)
        {
            return;
        }
        
        DispatchSelectTeamAction(mCurrentIndex);
    }
}
