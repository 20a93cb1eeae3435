/*
 * Draws one building-search entry in one of three panels: Normal (cost and search time), Require
 * (building and level needed) or Complete. SetData shows a static entry with the VIP-adjusted
 * time. SetSearchingData starts a one-second countdown to the end time and switches to Complete
 * when it expires. Both methods stop any running countdown first, so a reused entry never keeps an
 * old timer. A handler registered in Awake recomputes the time when a VIP level-up packet arrives,
 * unless a countdown is running.
 */
using UnityEngine;
using System.Collections;
using System;
using SytaVia;

public class UISearchBundleData : MonoBehaviour
{
    public GameObject Normal;
    public UILabel NormalTitle;
    public UILabel NormalTimerName;
    public UILabel NormalTimer;
    public UIPoint NormalCost;

    public GameObject Require;
    public UILabel RequireTitle;
    public UILabel RequireBuilding;
    public UILabel RequireLevel;

    public GameObject Complete;
    public UILabel CompleteTitle;
    public UILabel CompleteLabel;

    public GameObject Select;

    public UIEventListener Listener;

    private Building_Search_Data mData;
    /// <summary>
    /// True while Co_UpdateTimer is counting down; UpdateVipPowerState leaves the timer text alone
    /// while it is set.
    /// </summary>
    private bool mIsRunningTimeCount = false;

    void Awake()
    {
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
    }

    public void SetData(Building_Search_Data data, BuildingCategory category, bool useable, bool select)
    {
        mData = data;
        mIsRunningTimeCount = false;
        this.StopAllCoroutines();

        if (useable)
        {
            Normal.SetActive(true);
            Require.SetActive(false);
            Complete.SetActive(false);

            NormalTitle.text = M2Util.OutputString(data.STRING, StringType.NORMAL);

            NormalTimerName.text = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_TIMERNAME_COST, StringType.UI);
            NormalTimerName.applyGradient = false;

            // Any positive SEARCH_TIME_VIP_BUFF value for this category colors the timer as
            // buffed.
            var searchTimeVipBuff = Player.Instance.GetOperationEventValue(OperationEventType.SEARCH_TIME_VIP_BUFF, new BuildingOperationEventParam(category)) > 0;
            var defaultTimeEvent = searchTimeVipBuff || Player.Instance.HasOperationEvent(OperationEventType.SEARCH_COST, true) || Player.Instance.HasOperationEvent(OperationEventType.MOBILIZATION_EVENT, true);

            if (searchTimeVipBuff)
            {
                GUIHelper.UpdateLabelColor(NormalTimer, GUIColor.BuffText);
            }

            var costItem = M2TableDB.Item.GetDataByNAME(data.COST_NAME);
            var costValue = (int)data.COST_VALUE;
            // The cost shown goes through the SEARCH_COST event, and the last argument to SetValue
            // is true when that changed the table cost.
            var real = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.SEARCH_COST, costValue);

            NormalCost.SetValue(costItem.CATEGORY, real, true, real != costValue);

            UpdateVipPowerState();
        }
        else
        {
            Normal.SetActive(false);
            Require.SetActive(true);
            Complete.SetActive(false);

            RequireTitle.text = M2Util.OutputString(data.STRING, StringType.NORMAL);
            RequireBuilding.text = GBuildingHelper.GetBuildingName(data.BUILDING_CATEGORY);
            RequireLevel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_LV_CUR, data.REQUIRE_LEVEL);
        }

        Select.SetActive(select);

        // The complete text is set in every case, so a later switch to Complete shows the right
        // wording.
        SetCompleteLabel(data);
    }

    public void SetSearchingData(Building_Search_Data data, DateTime endTime, bool select)
    {
        mData = data;
        mIsRunningTimeCount = false;
        this.StopAllCoroutines();

        Normal.SetActive(true);
        Require.SetActive(false);
        Complete.SetActive(false);

        NormalTitle.text = M2Util.OutputString(data.STRING, StringType.NORMAL);
        CompleteTitle.text = M2Util.OutputString(data.STRING, StringType.NORMAL);

        var costItem = M2TableDB.Item.GetDataByNAME(data.COST_NAME);
        var costValue = (int)data.COST_VALUE;
        var real = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.SEARCH_COST, costValue);

        NormalCost.SetValue(costItem.CATEGORY, real, true, real != costValue);

        // An end time already in the past skips the countdown and goes straight to Complete.
        var diffTime = TimeUtil.GetDiffRemainTime(endTime);
        if (diffTime.TotalSeconds > 0)
        {
            NormalTimerName.text = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_TIMERNAME_REMAIN, StringType.UI);
            NormalTimerName.applyGradient = true;
            NormalTimer.applyGradient = true;

            // Started on this component, so the StopAllCoroutines calls in SetData and
            // SetSearchingData can end it.
            this.StartCoroutine(Co_UpdateTimer(endTime));
        }
        else
        {
            // 이미 끝남
            SetComplete();
        }

        Select.SetActive(select);

        SetCompleteLabel(data);
    }

    IEnumerator Co_UpdateTimer(DateTime endTime)
    {
        mIsRunningTimeCount = true;

        while (true)
        {
            var timeDiff = TimeUtil.GetDiffRemainTime(endTime);
            if (timeDiff.TotalSeconds > 0)
            {
                // Hours come from TotalHours, so they are not capped at 23: 90000 seconds shows as
                // 25:00:00.
                NormalTimer.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeDiff.TotalHours, timeDiff.Minutes, timeDiff.Seconds);
                yield return new WaitForSecondsRealtime(1f);
            }
            else
            {
                SetComplete();
                yield break;
            }
        }
    }

    private void SetCompleteLabel(Building_Search_Data data)
    {
        string str = string.Empty;

        // Only INN, PROBE and SHOP have a complete text; other categories clear the label.
        switch (M2EnumHelper.ToEnumFast<BuildingCategory>(data.BUILDING_CATEGORY))
        {
            case BuildingCategory.INN:
                str = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_TIMER_COMPLETE_INN, StringType.UI);
                break;
            case BuildingCategory.PROBE:
                str = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_TIMER_COMPLETE_PROBE, StringType.UI);
                break;
            case BuildingCategory.SHOP:
                str = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_TIMER_COMPLETE_SHOP, StringType.UI);
                break;
        }

        CompleteLabel.text = str;
    }

    private void SetComplete()
    {
        mIsRunningTimeCount = false;

        Normal.SetActive(false);
        Require.SetActive(false);
        Complete.SetActive(true);
    }

    private void UpdateVipPowerState()
    {
        // 이미 탐색이 시작하여 시간이 흐르고 있으면 변경될 필요가 없다.
        if (mIsRunningTimeCount)
            return;

        if (mData == null)
            return;

        var buildingCategory = M2EnumHelper.ToEnumFast<BuildingCategory>(mData.BUILDING_CATEGORY);
        var vipPowerType = CategoryToVipPowerType(buildingCategory);

        // Reductions are in thousandths: each ratio is scaled by 1000 and truncated before it is
        // subtracted from 1000.
        int applyPercent = 1000;

        var vipTimeDecreaseByGoddess = Player.Instance.GetSearchTimeDecreaseGoddessRatio(buildingCategory);
        applyPercent -= (int)(vipTimeDecreaseByGoddess * 1000.0);

        var vipTimeDecreaseByMembership = Player.Instance.GetSearchTimeDecreaseMembershipRatio(buildingCategory);
        applyPercent -= (int)(vipTimeDecreaseByMembership * 1000.0);

        var vipTimeDecrease = VipSystem.Instance.GetRatio(vipPowerType);
        applyPercent -= (int)(vipTimeDecrease * 1000.0);

        // The guild skill value is a percent, so 5 becomes 0.05 before scaling.
        var skillValue = Player.Instance.GetGuildSkillValue(EffectType.SEARCH_TIME.ToString(), mData.BUILDING_CATEGORY) * 0.01;

        applyPercent -= (int)(skillValue * 1000.0);

        // Example: SEARCH_TIME 30 with goddess 0.1, membership 0, VIP 0.05 and guild skill 5 gives
        // 1000 − 100 − 0 − 50 − 50 = 800, so 30 × 60 × 800 / 1000 = 1440. The SEARCH_TIME_VIP_BUFF
        // event then adjusts that value. The result is in seconds, since TimeSpan reads it as
        // seconds.
        int searchTimeMinutes = (int)mData.SEARCH_TIME * 60 * applyPercent / 1000;

        var real = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.SEARCH_TIME_VIP_BUFF, searchTimeMinutes, new BuildingOperationEventParam(buildingCategory));

        var timeSpan = new TimeSpan(0, 0, real);

        NormalTimer.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
        NormalTimer.applyGradient = false;

        // The buff color shows only when the final time is below the table time in seconds, 1800
        // in the example.
        if (((int)mData.SEARCH_TIME * 60) > real)
        {
            GUIHelper.UpdateLabelColor(NormalTimer, GUIColor.BuffText);
        }
    }

    private VIPPowerType CategoryToVipPowerType(BuildingCategory category)
    {
        switch (category)
        {
            case BuildingCategory.INN:
                return VIPPowerType.MYHOME_FARM;
            case BuildingCategory.PROBE:
                return VIPPowerType.MYHOME_MINE;
            case BuildingCategory.SHOP:
                return VIPPowerType.MYHOME_SHOP;
            default:
                return VIPPowerType.NONE;
        }
    }

    private void UpdateVIPLevelAndExpAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCUpdateVIPLevelAndExpAnsPacket;
        // Only packets flagged as a level-up trigger a recompute of the search time.
        if (!packet.IsLevelup)
            return;

        UpdateVipPowerState();
    }

}
