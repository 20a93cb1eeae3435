/*
 * Shows one operation reward event: the requirement text, title, goal and progress, a countdown to
 * the start, the receive and charge buttons, and the reward slots. UpdateEventInfo stores the
 * event, then refreshes time, description, buttons and slots in that order and calls Update once.
 * After that, Unity calls Update every frame to switch between the before-start countdown and the
 * after-start receive state. DAY events get a daily window, computed from server-local midnight
 * plus minute offsets. Reward slots come from a UI pool that Slots fills on first use and
 * OnDisable frees; each slot's Key indexes mRewardItemTableIds for tooltips.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using OperationEventInfo = M2Client.OperationEventInfo;

public class OperationRewardBundleData : MonoBehaviour,
												 IUseUIPool                
{
    /// <summary>
    /// Pooled slots; empty until Slots or SetPool fills them, and released again by FreePool.
    /// </summary>
    private UISlot[] mSlots;

    // Property
    public OperationEventInfo EventInfo { get; private set; }
    /// <summary>
    /// Must be assigned before UpdateEventInfo runs with both buttons present, because UpdateButton
    /// reads PageObj.OnClickCharge right away.
    /// </summary>
    public PageOperationEvent PageObj = null;

    public UILabel VIPGrade = null;
    public UILabel EventTitle = null;
    public UILabel EventNotify = null;
    public UILabel EventGoal = null;
    public UILabel EventGoalCount = null;
    public UILabel EventStartRemainTime = null;

    // Grid
    public UIGrid RewardSlotGrid = null;

    // Button
    public UILabel ReceiveButtonLabel;
    public UILabel ReceivedRewardLabel;
    public UIEventListener ReceiveButton;
    public UIEventListener ChargeButton;
    public UIIndicator ReceiveIndicator;

    // Widget
    public UIWidget Widget = null;

    // tempData
    private DateTime mEventStartTime;
    /// <summary>
    /// Start and end of the current event window, set by UpdateEventTime and read each frame by
    /// Update.
    /// </summary>
    private DateTime mEventEndTime;
    private TimeSpan tempRemainStartTime;
    private TimeSpan tempRemainEndTime;
    // 보상 정보를 보여주기 위한
    private List<int> mRewardItemTableIds = new List<int>();

    /// <summary>
    /// Fills the pool on first access when it is empty; if RewardSlotGrid is null, no pool is made.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty())
                SetPool();

            return mSlots;
        }
    }

    public void SetPool()
    {
        if (RewardSlotGrid != null)
        {
            // Requests four pooled slots under the grid; SetSlotsPostProcess wires each of them.
            UIMgr.Instance.SetPools<UISlot, OperationRewardBundleData>(ref mSlots, this, RewardSlotGrid, 4, SetSlotsPostProcess);
        }
    }

    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        slot.Listener.onPress = OnPressRewardSlot;
    }

	public void FreePool()
    {
        if (RewardSlotGrid != null)
            UIMgr.FreePools(ref mSlots);
    }

	void Awake()
	{
        if (ReceiveIndicator != null && ReceiveButton != null)
        {
            ReceiveIndicator.UpdateIndicatorPos(ReceiveButton.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        }
	}

	void OnDisable()
	{
		// Slots go back to the pool on disable, so the next use of Slots builds them again.
		FreePool();
	}

    private void OnPressRewardSlot(GameObject obj, bool state)
    {
        UISlot slot = obj.GetComponent<UISlot>();
        int slotInfoKey = (int)slot.Key;

        // Keys outside the id list are ignored, so no tooltip opens for them.
        if (slotInfoKey < 0 || mRewardItemTableIds.Count <= slotInfoKey)
            return;

        M2ToolTip.ItemTableIdData tip = new M2ToolTip.ItemTableIdData(obj, Player.Instance, mRewardItemTableIds[slotInfoKey], state);
        M2.UI.OnPress(tip);
    }

    /// <summary>
    /// The order matters: the time window must exist before Update reads it, and UpdateDesc must
    /// have set the labels before Update may call it again.
    /// </summary>
    public void UpdateEventInfo(M2Client.OperationEventInfo rewardEventData)
    {
        if (ReceiveIndicator != null)
        {
            // The indicator starts hidden; UpdateButton and Update show it again when the event is
            // complete.
            ReceiveIndicator.SafeSetActive(false);
        }
        EventInfo = rewardEventData;

        UpdateEventTime();
        UpdateDesc();
        UpdateButton();
        UpdateRewardSlot();

		Update();
    }

    private void UpdateEventTime()
    {
        // For DAY events the window is rebuilt around today's server-local midnight, converted to
        // UTC. Example: Param2 = 60 and Param3 = 1380 give a window from 01:00 to 23:00
        // server-local time.
        if (EventInfo.EventType == OperationEventType.DAY)
        {
            DateTime serverTimeStamp = TimeUtil.GetCurrentServerLocalDateTime();
            serverTimeStamp = new DateTime(serverTimeStamp.Year, serverTimeStamp.Month, serverTimeStamp.Day,
                                                                0, 0, 0, DateTimeKind.Local);  // 0시로 돌립니다.
            serverTimeStamp = TimeUtil.ConvertServerLocalTimeToUtc(serverTimeStamp);

            mEventStartTime = serverTimeStamp.AddMinutes((int)EventInfo.Param2);
            mEventEndTime = serverTimeStamp.AddMinutes((int)EventInfo.Param3);
        }
        else
        {
            mEventStartTime = EventInfo.StartTime;
            mEventEndTime = EventInfo.EndTime;
        }
    }

	private	void UpdateDesc()
	{
        // Both categories show the VIP requirement text unless ReqType is NONE, in which case the
        // label is cleared.
        if (EventInfo.EventCategory == OperationEventCategory.ICON)
        {
            if (EventInfo.ReqType == OperationEventReqType.NONE)
            {
                VIPGrade.text = string.Empty;
            }
            else
            {
                VIPGrade.text = M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_REQUIRE_VIP_LEVEL, EventInfo.ReqValue);
            }
        }
        else
        {
            if (EventInfo.ReqType == OperationEventReqType.NONE)
            {
                VIPGrade.text = string.Empty;
            }
            else
            {
                VIPGrade.text = M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_REQUIRE_VIP_LEVEL, EventInfo.ReqValue);
            }
        }

		EventTitle.text = EventInfo.Title;
		EventGoal.text = EventInfo.GetEventGoal();
        // For ICON events the goal label is 710 wide while the countdown is hidden and 450 while
        // it shows, so this must run again whenever the countdown changes visibility.
        if (EventInfo.EventCategory == OperationEventCategory.ICON)
        {
            if (EventStartRemainTime.gameObject.activeSelf == false)
            {
                // 동시에 노출되지않아 크기 조절
                EventGoal.width = 710;
            }
            else
            {
                EventGoal.width = 450;
            }
        }
        EventGoalCount.text = EventInfo.GetEventProgress();
	}

    private void Update()
    {
        if (EventInfo.EventType == OperationEventType.DAY)
        {
            DateTime serverTimeStamp = TimeUtil.GetCurrentServerLocalDateTime();
            // Compares only the day of the month; when it differs, the DAY window is rebuilt.
            if (serverTimeStamp.Day != mEventStartTime.Day)
            {
                // DayType 은 날짜가 변경될 때마다 이 시간을 갱신해줍니다.
                UpdateEventTime();
            }
        }

        DateTime dtNow = TimeUtil.GetCurrentDateTime();
        TimeSpan remainStartTimeSpan = mEventStartTime.Subtract(dtNow);
        // The countdown branch also covers the first 10 seconds after the start. A remainder of -4
        // s is clamped to zero and shown as 0 seconds, while -11 s moves to the after-start
        // branch.
        if (remainStartTimeSpan.TotalSeconds > -10.0)
        {
            // 이벤트 시작 전
            if (remainStartTimeSpan < TimeSpan.Zero)
                remainStartTimeSpan = TimeSpan.Zero;

            // UpdateDesc runs only on the change from hidden to visible, so the goal width is
            // recalculated once and not every frame.
            bool wasHidden = EventStartRemainTime.gameObject.activeSelf == false;
            EventStartRemainTime.SafeSetActive(true);
            if (wasHidden)
                UpdateDesc();
            // Whole days come from TotalDays, and hours, minutes and seconds are the leftover
            // parts. Example: 1 day 2 h 3 m 4 s is passed as 1, 2, 3, 4.
            EventStartRemainTime.text = M2Util.OutputStringFormat(M2StrID.OPERATION_EVENT_EVENT_TIME, (int)remainStartTimeSpan.TotalDays, remainStartTimeSpan.Hours, remainStartTimeSpan.Minutes, remainStartTimeSpan.Seconds);

            // No reward can be claimed before the start, whatever the category.
            GUIHelper.UpdateButtonEnable(ReceiveButton, false);
            if (EventInfo.EventCategory == OperationEventCategory.ICON)
            {
                if (EventNotify != null)
                {
                    EventNotify.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_REMAINTIME_EVENT_BEFORE_START);
                }
            }
            else if (EventInfo.EventCategory == OperationEventCategory.RUNNING)
            {
                if (ReceiveIndicator != null)
                {
                    ReceiveIndicator.SafeSetActive(false);
                }
                if (ReceiveButtonLabel != null)
                {
                    ReceiveButtonLabel.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_REMAINTIME_EVENT_BEFORE_START);
                }
            }
        }
        else
        {
            // 이벤트 시작 후
            if (EventStartRemainTime.gameObject.activeSelf == true)
            {
                // On the change from countdown to started, the description width and button states
                // are refreshed once.
                EventStartRemainTime.SafeSetActive(false);
                UpdateDesc();
                UpdateButton();
            }
            if (EventInfo.EventCategory == OperationEventCategory.ICON)
            {
                // ICON events only update the notice text: an end message once the remaining time
                // is zero or less, otherwise an empty string.
                tempRemainEndTime = TimeUtil.GetDiffRemainTime(mEventEndTime);
                if (tempRemainEndTime <= TimeSpan.Zero)
                {
                    if (EventNotify != null)
                    {
                        EventNotify.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_REMAINTIME_EVENT_END);
                    }
                }
                else
                {
                    if (EventNotify != null)
                    {
                        EventNotify.text = string.Empty;
                    }
                }
            }
            else if (EventInfo.EventCategory == OperationEventCategory.RUNNING)
            {
                // For RUNNING events, nothing in this branch runs when ReceiveButtonLabel is
                // missing.
                if (ReceiveButtonLabel != null)
                {
                    // 종료일자
                    tempRemainEndTime = TimeUtil.GetDiffRemainTime(mEventEndTime);

                    if (tempRemainEndTime <= TimeSpan.Zero)
                    {
                        // 보상 받은 상태
                        if (EventInfo.IsRecvReward == true)
                        {
                            // An already received reward hides the button and shows the received
                            // label, whether or not the event has ended.
                            ReceiveButton.SafeSetActive(false);
                            ReceivedRewardLabel.SafeSetActive(true);
                        }
                        else
                        {
                            if (ReceiveIndicator != null)
                            {
                                ReceiveIndicator.SafeSetActive(false);
                            }
                            // Ended but unclaimed: the button stays disabled with the end text,
                            // and the indicator is hidden.
                            GUIHelper.UpdateButtonEnable(ReceiveButton, false);
                            ReceiveButtonLabel.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_REMAINTIME_EVENT_END);
                        }
                    }
                    else
                    {
                        // 보상 받은 상태
                        if (EventInfo.IsRecvReward == true)
                        {
                            ReceiveButton.SafeSetActive(false);
                            ReceivedRewardLabel.SafeSetActive(true);
                        }
                        else
                        {
                            // Running and unclaimed: the button and indicator both follow
                            // IsComplete.
                            bool flag = EventInfo.IsComplete;
                            if (ReceiveIndicator != null)
                            {
                                ReceiveIndicator.SafeSetActive(flag);
                            }
                            GUIHelper.UpdateButtonEnable(ReceiveButton, flag);
                            ReceiveButtonLabel.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_RECEIVE_BUTTON);
                        }
                    }
                }
            }
        }
    }

    private void UpdateButton()
    {
        // With either button missing, all button handling is skipped.
        if (ReceiveButton == null || ChargeButton == null)
            return;

        // IsUsing first sets both buttons; for a visible receive button, the final block below
        // replaces this with IsComplete or the received state.
        bool flag = EventInfo.IsUsing(false, Player.Instance.VipLevel);
        GUIHelper.UpdateButtonEnable(ReceiveButton, flag);
        GUIHelper.UpdateButtonEnable(ChargeButton, flag);
        // The lambda reads EventInfo when clicked, so it always sends the event stored last.
        ReceiveButton.onClick = (obj) => { PageObj.OnClickReceive(EventInfo); };
        ChargeButton.onClick = PageObj.OnClickCharge;
        
        ReceivedRewardLabel.SafeSetActive(false);

        // ICON events show neither button. Otherwise receive shows when there is no requirement or
        // VipLevel reaches ReqValue; for example, ReqValue 5 with VIP level 3 shows the charge
        // button instead.
        if (EventInfo.EventCategory == OperationEventCategory.ICON)
        {
            ReceiveButton.SafeSetActive(false);
            ChargeButton.SafeSetActive(false);
        }
        else
        {
            if (EventInfo.ReqType == OperationEventReqType.NONE)
            {
                ReceiveButton.SafeSetActive(true);
                ChargeButton.SafeSetActive(false);
            }
            else if (Player.Instance.VipLevel >= EventInfo.ReqValue)
            {
                ReceiveButton.SafeSetActive(true);
                ChargeButton.SafeSetActive(false);
            }
            else
            {
                ReceiveButton.SafeSetActive(false);
                ChargeButton.SafeSetActive(true);
            }
        }

        // 만약 받기 버튼이 띄워있다면
        if (ReceiveButton.gameObject.activeSelf)
        {
            // 보상 받은 상태
            if (EventInfo.IsRecvReward == true)
            {
                ReceiveButton.SafeSetActive(false);
                ReceivedRewardLabel.SafeSetActive(true);
            }
            else
            {
                if (ReceiveIndicator != null)
                {
                    ReceiveIndicator.SafeSetActive(EventInfo.IsComplete);
                }
                GUIHelper.UpdateButtonEnable(ReceiveButton, EventInfo.IsComplete);
                ReceiveButtonLabel.text = M2Util.OutputString(M2StrID.OPERATION_EVENT_RECEIVE_BUTTON);
            }
        }
    }

    /// <summary>
    /// Rebuilds the shown rewards from RewardInfoList. Extra pooled slots are hidden, so two
    /// rewards in four slots leave slots 2 and 3 inactive.
    /// </summary>
    private void UpdateRewardSlot()
    {
        // Cleared first because slot keys are positions in this list, counted again on every
        // refresh.
        mRewardItemTableIds.Clear();

        if (RewardSlotGrid != null)
        {
            for (int iCount = 0; iCount < Slots.Length; iCount++)
            {
                if (EventInfo == null || EventInfo.RewardInfoList.Count <= iCount)
                {
                    Slots[iCount].SafeSetActive(false);
                    continue;
                }
                Slots[iCount].SafeSetActive(true);

                SytaVia.RewardItemData rewardItemData = EventInfo.RewardInfoList[iCount];
                // Unknown reward item names are logged and their slot hidden; no id is added, so
                // slot keys index the compacted id list.
                if (M2TableDB.Item.rowsByNAME.ContainsKey(rewardItemData.RewardItemId) == true)
                {
                    var itemdata = M2TableDB.Item.GetDataByNAME(rewardItemData.RewardItemId);
                    // Example: rewards A, unknown, C give slot 0 key 0 and slot 2 key 1, pointing
                    // at A's and C's table ids.
                    Slots[iCount].Key = mRewardItemTableIds.Count;
                    mRewardItemTableIds.Add((int)itemdata.ID);
                    Slots[iCount].SetItemByItemTableData(itemdata, rewardItemData.RewardAmount);
                }
                else
                {
                    Debug.LogErrorFormat("OperationEvent RewardItemId(ID : {0}) Error", rewardItemData.RewardItemId);
                    Slots[iCount].SafeSetActive(false);
                }
            }
            // Repositioned after the visibility changes so the grid packs only the active slots.
            RewardSlotGrid.RepositionImmediately();
        }
    }
}
