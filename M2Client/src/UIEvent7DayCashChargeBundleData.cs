/*
 * Fills one cell of the seven-day charge event, either a daily goal or the streak reward, from the
 * table row with ID 1 and the player's event state. It sets the reward slot, progress bar and
 * label, receive button state, and a status line that a coroutine refreshes every second. Each
 * setup method stops all coroutines first, so a recycled cell does not keep the timer of the entry
 * it showed before. The reward slot is pooled on first use of RewardSlot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;

public class UIEvent7DayCashChargeBundleData : UseUIPool
{
    private UISlot mRewardSlot;

    public UILabel DayLabel;
    public UILabel InfoLabel;
    public UILabel ProgressLabel;
    public UILabel ReceiveLabel;
    public UISlider ProgressBar;
    public Transform RewardSlotPos;
    public UIEventListener ReceiveListener;

    public UISlot RewardSlot
    {
        get
        {
            if (mRewardSlot == null)
            {
                SetPool();
            }

            return mRewardSlot;
        }
    }

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIEvent7DayCashChargeBundleData>(ref mRewardSlot, this, RewardSlotPos, SetSlotsPostProcess);
    }

    private void SetSlotsPostProcess(UISlot slot)
    {
        slot.Listener.onPress = OnPressRewardSlot;
    }

    /// <summary>
    /// The slot key holds the item table id set by SetRewardSlot. A non-positive key means no item,
    /// so no tooltip is raised.
    /// </summary>
    private void OnPressRewardSlot(GameObject obj, bool state)
    {
        UISlot tSlot = obj.GetComponent<UISlot>();
        int iItemTableId = (int)tSlot.Key;

        if (iItemTableId <= 0)
        {
            return;
        }

        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, iItemTableId, state));
    }

    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mRewardSlot);
    }

    public void SetObjectiveEventData(int dayId)
    {
        StopAllCoroutines();
        // dayId is zero-based and indexes the table arrays and the event dictionary; the label
        // shows it one-based.
        int iDay = dayId + 1;

        Quest_7day_Cash_Charge_Data tableData = M2TableDB.Quest_7day_Cash_Charge.GetDataByID(1);

        // A missing table row leaves the cell as it was, with no timer running.
        if (tableData.ID <= 0)
        {
            return;
        }

        DayLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_OBJECTIVE_DAY_MARK, new object[]
        {
            iDay
        });
        SetRewardSlot(tableData.EVENT_REWARD_[dayId], tableData.EVENT_REWARD_VALUE_[dayId]);

        Event7DayCashCharge castCharge = Player.Instance.Event7DayCashChargeDic[dayId];

        // Amounts are stored in hundredths. With Amount 1500 and a goal of 3000, tChargeMoney is
        // 15, tMinAmount is 30 and the bar reads 0.5. The Min caps both the bar and the label at
        // the goal once it is passed.
        float tChargeMoney = castCharge.Amount / 100f;
        float tMinAmount = tableData.EVENT_OBJECTIVE_VALUE_[dayId] / 100f;

        float tAmount = Mathf.Min(tChargeMoney, tMinAmount);

        ProgressBar.value = (float)tAmount / tMinAmount;

        ProgressLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_OBJECTIVE_MISSION_PROGRESS, new object[]
        {
            Player.Instance.GetCurrencySimbol(),
            tAmount,
            tMinAmount
        });

        ReceiveLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RECEIVE_REWARD);

        // The button works only after the goal is complete and before the reward is taken.
        bool isReceivable = castCharge.IsComplete && !castCharge.IsReceiveReward;

        GUIHelper.UpdateButtonEnable(ReceiveListener, isReceivable);

        StartCoroutine(Co_ObjectiveTimer(dayId));
    }

    public void SetStraightEventData()
    {
        StopAllCoroutines();

        Quest_7day_Cash_Charge_Data tableData = M2TableDB.Quest_7day_Cash_Charge.GetDataByID(1);

        if (tableData.ID <= 0)
        {
            return;
        }

        DayLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_STRAIGHT_DAY_MARK, new object[]
        {
            tableData.EVENT_STRAIGHT_CLEAR_COUNT
        });
        SetRewardSlot(tableData.EVENT_STRAIGHT_CLEAR_REWARD, tableData.EVENT_STRAIGHT_CLEAR_REWARD_VALUE);

        TimeSpan playTime = TimeUtil.GetDiffPastTime(Player.Instance.CreationTime);

        // The streak count is requested for the whole days passed since character creation.
        int tStraightCount = Player.Instance.GetEvent7DayCashChargeStraightCount((int)playTime.TotalDays);

        // Not capped here, unlike the daily bar. For example, 3 of 5 gives 0.6.
        ProgressBar.value = (float)tStraightCount / (int)tableData.EVENT_STRAIGHT_CLEAR_COUNT;

        ProgressLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_STRAIGHT_MISSION_PROGRESS, new object[]
        {
            tableData.EVENT_STRAIGHT_CLEAR_COUNT,
            tStraightCount
        });

        bool isReceivable = tStraightCount >= (int)tableData.EVENT_STRAIGHT_CLEAR_COUNT && !Player.Instance.IsReceiveEvent7DayCashChargeStraightReward;

        ReceiveLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_RECEIVE_REWARD);

        GUIHelper.UpdateButtonEnable(ReceiveListener, isReceivable);

        StartCoroutine(Co_StraightTimer());
    }

    /// <summary>
    /// Finds the reward item by table name and stores its id in the slot key for the press tooltip.
    /// </summary>
    private void SetRewardSlot(string itemTableName, int rewardAmount)
    {
        Item_Data tItemTableData = M2TableDB.Item.GetDataByNAME(itemTableName);
        RewardSlot.Key = tItemTableData.ID;
        RewardSlot.SetItemByItemTableData(tItemTableData, rewardAmount);
    }

    /// <summary>
    /// Sets the status text once per second. Before the day is reached it shows cannot-perform.
    /// After that it shows receivable, received, or the time left until creation plus day days.
    /// Once that deadline passes, the text becomes failed and the loop ends.
    /// </summary>
    private IEnumerator Co_ObjectiveTimer(int dayId)
    {
        int day = dayId + 1;
        Event7DayCashCharge cashCharge = Player.Instance.Event7DayCashChargeDic[dayId];

        // Read once at the start, so later changes are not reflected until the cell is set up
        // again.
        bool isReceivable = cashCharge.IsComplete && !cashCharge.IsReceiveReward;

        while (true)
        {
            TimeSpan playTime = TimeUtil.GetDiffPastTime(Player.Instance.CreationTime);

            // One-based day of play: within the first 24 hours playDay is 1. So dayId 2 (day 3)
            // opens after two full days, and its deadline is creation time plus three days.
            int playDay = (int)playTime.TotalDays + 1;

            if (day <= playDay)
            {
                if (isReceivable)
                {
                    InfoLabel.text = M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_RECEIVABLE_REWARD);
                }
                else if (cashCharge.IsReceiveReward)
                {
                    InfoLabel.text = M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_COMPLETE_RECEIVE_REWARD);
                }
                else
                {
                    TimeSpan repeatableTime = TimeUtil.GetDiffRemainTime(Player.Instance.CreationTime.AddDays(day));

                    if (repeatableTime <= TimeSpan.Zero)
                    {
                        InfoLabel.text = M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_FAILED_RECEIVE_REWARD);

                        break;
                    }
                    else
                    {
                        InfoLabel.text = GUIHelper.GetTimeString_Remain(repeatableTime);
                    }
                }
            }
            else
            {
                InfoLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_CANNOT_PERFORM);
            }

            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Unlike the daily timer, this loop never exits by itself. It runs until StopAllCoroutines is
    /// called or the object is deactivated.
    /// </summary>
    private IEnumerator Co_StraightTimer()
    {
        Quest_7day_Cash_Charge_Data tableData = M2TableDB.Quest_7day_Cash_Charge.GetDataByID(1);

        while (true)
        {
            TimeSpan playTime = TimeUtil.GetDiffPastTime(Player.Instance.CreationTime);

            int strightCount = Player.Instance.GetEvent7DayCashChargeStraightCount((int)playTime.TotalDays);

            if (Player.Instance.IsReceiveEvent7DayCashChargeStraightReward)
            {
                InfoLabel.text = M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_COMPLETE_RECEIVE_REWARD);
            }
            else if (strightCount >= (int)tableData.EVENT_STRAIGHT_CLEAR_COUNT)
            {
                InfoLabel.text = M2Util.OutputString(M2StrID.PAGE_EVENT_7DAY_CASH_CHARGE_RECEIVABLE_REWARD);
            }
            else
            {
                // The streak window ends seven days after creation. After that, a streak that is
                // still short shows cannot-perform.
                DateTime scardsDate = Player.Instance.CreationTime.AddDays(7);

                TimeSpan repeatableTime = TimeUtil.GetDiffRemainTime(scardsDate);

                if (repeatableTime <= TimeSpan.Zero)
                {
                    InfoLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_CANNOT_PERFORM);
                }
                else
                {
                    InfoLabel.text = GUIHelper.GetTimeStringDetail_Remain(scardsDate);
                }
            }

            yield return new WaitForSeconds(1f);
        }
    }
}
