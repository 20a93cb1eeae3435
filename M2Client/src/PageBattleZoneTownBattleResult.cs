/*
 * Shows the town battle result screen and its rewards as a chain of cut scenes. Enabling the page
 * resets its panels and then queues cut scenes on NotifyMgr: destroy effect, reward panel, tier
 * change, higher equipment check, then the buttons. In a practice battle the reward and tier
 * change cut scenes are not queued. The reward panel is filled only when its cut scene runs, using
 * GBattleZoneHelper.BattleResultData and player state. The player portrait slot comes from the UI
 * pool and is freed again when the page is disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;

/// <summary>
/// Result page for town battles, using the UI pool for its player portrait slot.
/// </summary>
public class PageBattleZoneTownBattleResult : PageView, IUseUIPool
{
    /// <summary>
    /// Pooled portrait slot. It is null until first read through PlayerSlot and is reset by
    /// FreePool.
    /// </summary>
    private UISlot mPlayerSlot;
    [NonSerialized]
    public int ResultStageId;
    [NonSerialized]
    public int ResultSpotId;
    [NonSerialized]
    public StageType ResultStageType;



    public UIGoodsBonusList GoodsBonusList;

    public GameObject DefaultRoot;
    public UIBattleZoneResultMiniInfoSlot   ResultMiniInfoSlot;

    public GameObject DestroyRoot;
    public UIBattleZoneResultEtcTownBattle  ResultTownBattleSlot;

    public GameObject RewardRoot;
    public UIBattleZoneResultTierChange     ResultTierChange;
    public UIBattleZoneResultButtons        ResultBottons;

    //전투팀 정보
    public Transform PlayerSlotPos;
    public UILabel PlayerName;
    public UILabel PlayerGuild;
    public UILabel PlayTime;
    public UITownBattleRewardSlot[] RewardSlotList;

    private UIWidget RewardWidgetRoot;

    //=========================================================================
    public override UIPageKind  GetPageKind() { return (UIPageKind.Page_BattleZone_TownBattle_Result); }
    /// <summary>
    /// Ignores the passed page data and snapshots the player's current stage id, spot id and stage
    /// type instead.
    /// </summary>
    public override void        SetPageData(PageBaseData pageData)
    {
        ResultStageId = Player.Instance.CurrentPartyStageId;
        ResultSpotId = Player.Instance.CurrentPartySpotId;
        ResultStageType = Player.Instance.CurrentStageType;
    }

    public override void OnPostEnable()
    {
        Initalize();
    }

    /// <summary>
    /// Returns the portrait slot to the pool, so the next enable pools a new one on first use.
    /// </summary>
    public override void OnPostDisable()
    {
        FreePool();
    }

    /// <summary>
    /// Lazily pools the slot on first read, so reward setup can use it without an explicit SetPool
    /// call.
    /// </summary>
    public UISlot PlayerSlot
    {
        get
        {
            if (null == mPlayerSlot)
                SetPool();

            return (mPlayerSlot);
        }
    }

    // Page 연동을 위해 OnPostEnable 이후 처리 필요.
    public void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, PageBattleZoneTownBattleResult>(ref mPlayerSlot, this, PlayerSlotPos);
    }

    public void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mPlayerSlot);
    }

    /// <summary>
    /// Turns the ESC restriction off before the cut scenes are queued. Those cut scenes carry their
    /// own ESC restriction flags.
    /// </summary>
    public void Initalize()
    {
        M2.UI.OffRestrictESC();
        InitalizeUI();
    }

    /// <summary>
    /// Starts from the destroy-effect layout: only DefaultRoot is active, and the other panels are
    /// turned on later by the cut scenes.
    /// </summary>
    public void InitalizeUI()
    {
        DefaultRoot.SafeSetActive(true);
        DestroyRoot.SafeSetActive(false);
        RewardRoot.SafeSetActive(false);
        ResultBottons.SafeSetActive(false);
        ResultTierChange.SafeSetActive(false);

        SetCutSceneData();
        // Fills the goods bonus list for the player's faction in town battle content.
        GoodsBonusList.UpdateBonusList(new TownBattleContentInfo(Player.Instance.Faction), true);
    }

    /// <summary>
    /// Fills the reward panel in slot order: town battle points, destroy emblem, steal rewards on a
    /// win, then the additional reward. SlotIndex moves forward by one for each slot used.
    /// </summary>
    public void InitalizeRewardUI()
    {
        SetRewardWidgetShow(true);
        
        // Only the first class in the result list is shown in the portrait.
        int nPcClass = GBattleZoneHelper.PcClassResultDataList[0];
        PlayerSlot.SetClassByClassData(Player.Instance.GetPcClassDataByClassId(nPcClass));
        PlayerName.text = Player.Instance.Name;
        PlayerGuild.text = Player.Instance.GuildName;

        // TimeSpan.Minutes is 0 to 59, so hours are dropped. For example, 3725 seconds is shown as
        // 2 minutes and 5 seconds.
        TimeSpan CurrentTime = TimeSpan.FromSeconds(GBattleZoneHelper.GetBattleZoneStagePlayTimeSeconds());
        PlayTime.text = M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_REWARD_PLAY_TIME, CurrentTime.Minutes, CurrentTime.Seconds);

        int SlotIndex;
        
        // 기본 타운 배틀 보상
        {
            // Hides every slot first, so slots filled by an earlier result do not stay visible.
            for (SlotIndex = 0; SlotIndex < RewardSlotList.Length; ++SlotIndex)
                RewardSlotList[SlotIndex].SafeSetActive(false);

            SlotIndex = 0;

            RewardSlotList[SlotIndex].SafeSetActive(true);
            RewardSlotList[SlotIndex].SetTexture(TexturePointType.TOWNBATTLE, M2Util.OutputString(M2StrID.COMMON_TOWNBATTLE_POINT));
            // Value 0 is the total point count. It is formatted with the second argument false,
            // while the gain below uses the default.
            RewardSlotList[SlotIndex].Setvalue(0, GUIHelper.GetLabelByNumberFormat(GBattleZoneHelper.BattleResultData.MyTownBattlePoint, false), Color.white);
            // Value 1 is the points gained in this battle. Its color depends on whether
            // FinishReason is WIN.
            RewardSlotList[SlotIndex].Setvalue(1, GUIHelper.GetLabelByNumberFormat(GBattleZoneHelper.BattleResultData.MyGainTownBattlePoint), GBattleZoneHelper.BattleResultData.FinishReason != StageFinishReason.WIN ? StringExt.RgbToColor("255,0,10") : StringExt.RgbToColor("189,255,100"));

            ++SlotIndex;
        }
        
        // 타운 파괴 보상 획득
        {
            // The emblem shown is the first item table entry in the TOWN_BATTLE_EMBLEM category.
            Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.TOWN_BATTLE_EMBLEM);

            RewardSlotList[SlotIndex].SafeSetActive(true);
            RewardSlotList[SlotIndex].SetTexture(ItemCategory.TOWN_BATTLE_EMBLEM, GItemHelper.GetName(itemData));

            Color TextColor;
            // The count is drawn in GUIColor.BuffText when either the operation event or the VIP
            // power is active.
            bool bisBuffEvent   = Player.Instance.HasOperationEvent(OperationEventType.JOID_TOWNBATTLE_DESTROY_ITEM_2TIMES);
            bool bisVipBuff     = VipSystem.Instance.HasVipPower(VIPPowerType.BATTLE_ZONE_TOWN_DESTROY_ITEM);

            if (bisBuffEvent || bisVipBuff)
                TextColor = GUIColor.BuffText;
            else
                TextColor = StringExt.RgbToColor("189,255,100");
            
            // The destroy reward count comes from the battle result and is shown even when it is
            // zero.
            int nDestroyCount = GBattleZoneHelper.BattleResultData.TownBattleDestroyRewardCount;
            RewardSlotList[SlotIndex].Setvalue(0, GUIHelper.GetLabelByNumberFormat(nDestroyCount), TextColor);
            ++SlotIndex;
        }

        // 타운 약탈 보상 획득
        if (GBattleZoneHelper.BattleResultData.FinishReason == StageFinishReason.WIN)
        {
            // Steal rewards are listed only when FinishReason is WIN. A null list shows nothing.
            List<PlunderInfo> StealRewards = GBattleZoneHelper.BattleResultData.TownBattleStealRewardList;
            
            if (null != StealRewards)
            {
                for (int i = 0; i < StealRewards.Count; ++i)
                {
                    // Once all slots are used, the loop skips the remaining steal rewards instead
                    // of indexing past the array.
                    if (RewardSlotList.Length <= SlotIndex)
                        continue;

                    RewardSlotList[SlotIndex].SafeSetActive(true);
                    RewardSlotList[SlotIndex].SetTexture(StealRewards[i].ItemCategory, GItemHelper.GetName(GItemHelper.GetFirstItemTableDataByCategory(StealRewards[i].ItemCategory)));
                    RewardSlotList[SlotIndex].Setvalue(0, M2Util.OutputStringFormat(M2StrID.TOWNBATTLE_REWARD_STEAL, GUIHelper.GetLabelByNumberFormat(StealRewards[i].Amount)), StringExt.RgbToColor("255,242,0"));

                    SlotIndex++;
                }
            }
        }

        // 타운 부가 보상 획득
        if (null != GBattleZoneHelper.BattleResultData.TownBattleAddRewardInfo)
        {
            // The additional reward is shown only if a free slot is left after the steal rewards.
            if (RewardSlotList.Length <= SlotIndex)
                return;

            RewardTableIdAmountInfo AddRewardInfo = GBattleZoneHelper.BattleResultData.TownBattleAddRewardInfo;
            
            RewardSlotList[SlotIndex].SafeSetActive(true);
            RewardSlotList[SlotIndex].SetTexture(AddRewardInfo.ItemTableId, GItemHelper.GetName(AddRewardInfo.ItemTableId));
            RewardSlotList[SlotIndex].Setvalue(0, GUIHelper.GetLabelByNumberFormat(AddRewardInfo.Amount), StringExt.RgbToColor("189,255,100"));
        }
    }
    
    /// <summary>
    /// Hides or shows the reward panel through the widget alpha, so its objects stay active. The
    /// UIWidget is looked up once and cached.
    /// </summary>
    public void SetRewardWidgetShow(bool show)
    {
        if (null == RewardWidgetRoot)
            RewardWidgetRoot = RewardRoot.GetComponent<UIWidget>();

        RewardWidgetRoot.alpha = show ? 1 : 0;
    }

    /// <summary>
    /// Resets the mini info and tier change parts, then queues the cut scenes in order, each with
    /// its own PriorityType.
    /// </summary>
    public void SetCutSceneData()
    {
        ResultMiniInfoSlot.Initialize();
        ResultMiniInfoSlot.SetCutSceneData();
        ResultTierChange.Initialze();

        // Every cut scene here except the higher equipment check blocks input and ESC while it
        // plays.
        CutSceneBaseData TownBattleResult = new CutSceneBaseData(Co_TownBattleResult(), PriorityType.RESULT_TOWNBATTLE_DESTROY);
        TownBattleResult.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        TownBattleResult.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(TownBattleResult);

        // Practice battles skip the reward and tier change cut scenes. In that case the reward
        // panel is never filled.
        if (GBattleZoneHelper.CurrentTownBattleType != TownBattleType.PRACTICE)
        {
            CutSceneBaseData TownBattleResultReward = new CutSceneBaseData(Co_TownBattleResultReward(), PriorityType.RESULT_TOWNBATTLE_REWARD);
            TownBattleResultReward.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
            TownBattleResultReward.SetContinuousCutSceneImmedeately();
            NotifyMgr.Instance.AddNotifyData(TownBattleResultReward);

            CutSceneBaseData TierChangeEffect = new CutSceneBaseData(Co_TierChangeEffect(), PriorityType.RESULT_TIER_CHANGE);
            TierChangeEffect.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
            TierChangeEffect.SetContinuousCutSceneImmedeately();
            NotifyMgr.Instance.AddNotifyData(TierChangeEffect);
        }

        CutSceneBaseData CheckHigherEquipList = new CutSceneBaseData(GBattleZoneHelper.Co_CheckHigherEquipList(), PriorityType.RESULT_CHECK_HIGHER_EQUIP_LIST);
        // On ESC, pops the higher equipment page only if it is the current additive page, and
        // always reports the key as handled.
        CheckHigherEquipList.OnHandleESC = delegate ()
        {
            if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_HigherEquipItemList)
            {
                M2.UI.PopAdditivePage(UIPageKind.Page_HigherEquipItemList);
            }
            return true;
        };
        CheckHigherEquipList.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(CheckHigherEquipList);

        CutSceneBaseData VisibleButton = new CutSceneBaseData(Co_VisibleButton(), PriorityType.RESULT_END);
        VisibleButton.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        VisibleButton.SetContinuousCutSceneImmedeately();
        NotifyMgr.Instance.AddNotifyData(VisibleButton);
    }

    /// <summary>
    /// Shows the destroy panel and yields each frame until the slot reports EffectEnd.
    /// </summary>
    public IEnumerator Co_TownBattleResult()
    {
        DestroyRoot.SafeSetActive(true);
        ResultTownBattleSlot.Initialize();

        while (ResultTownBattleSlot.EffectEnd == false)
            yield return null;
    }

    /// <summary>
    /// Waits 2 seconds before replacing the destroy panel with the reward panel, then holds 2 more
    /// seconds before the next cut scene.
    /// </summary>
    public IEnumerator Co_TownBattleResultReward()
    {
        yield return new WaitForSeconds(2.0f);

        DestroyRoot.SafeSetActive(false);
        RewardRoot.SafeSetActive(true);
        InitalizeRewardUI();

        yield return new WaitForSeconds(2.0f);
    }

    /// <summary>
    /// When there is a tier change, hides the mini info and reward panel while the effect plays,
    /// then shows them again.
    /// </summary>
    public IEnumerator Co_TierChangeEffect()
    {
        if (GBattleZoneHelper.BattleResultData.MyTierChange == TierChangeType.NONE)
            yield break;

        ResultMiniInfoSlot.SetWidgetShow(false);
        SetRewardWidgetShow(false);
        ResultTierChange.SafeSetActive(true);
        yield return ResultTierChange.Co_Effect();
        ResultMiniInfoSlot.SetWidgetShow(true);
        SetRewardWidgetShow(true);
        ResultTierChange.SafeSetActive(false);
    }

    /// <summary>
    /// Final cut scene: shows the result buttons and waits one frame.
    /// </summary>
    public IEnumerator Co_VisibleButton()
    {
        ResultBottons.SafeSetActive(true);
        ResultBottons.Initialze();
        yield return null;
    }

    /// <summary>
    /// Page data that carries only the page kind.
    /// </summary>
    public class PageData : PageBaseData
    {
        public PageData() : base(UIPageKind.Page_BattleZone_TownBattle_Result) { }
    }
}
