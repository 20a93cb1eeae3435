/*
 * Shows the result page for PvP-style battle zone stages as a series of cut scenes queued with
 * NotifyMgr on each enable. Initalize hides every result widget and prepares the mini info slot
 * and either the rank change or the tier change widget. It then picks cut scenes by
 * ResultStageType: rank rob gets a rank change effect, a first-clear reward popup and the async
 * panel; arena and offering async stages get the async panel plus tier change; all other types
 * except tournaments get the real-time panel plus tier change. Every type also gets the win or
 * lose pose, the higher-equipment check and the button reveal, which sets MiniChatView.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using M2;
using SytaVia;

public class PageBattleZoneRealTimeResult : PageView
{
    public class PageData : PageBaseData
    {
        public PageData()
            : base( UIPageKind.Page_BattleZone_RealTime_Result )
        {
        }
    }
    
    /// <summary>
    /// Copied from Player in SetPageData; the pageData argument is never read.
    /// </summary>
    [NonSerialized] public int ResultStageId;
    [NonSerialized] public int ResultSpotId;
    [NonSerialized] public StageType ResultStageType;
    /// <summary>
    /// False until Co_VisibleButton runs and reset in both OnPreEnable and Initalize; it is raised
    /// just before SceneSwitchManager refreshes mini chat visibility.
    /// </summary>
    [NonSerialized] public bool MiniChatView = false;
    public UIGoodsBonusList GoodsBonusList = null;
    public UIBattleZoneResultMiniInfoSlot ResultMiniInfoSlot = null;
    public UIBattleZoneResultEtcRealTimeBattle ResultRealTimeSlot = null;
    public UIBattleZoneResultEtcAsyncBattle ResultAsyncPvpSlot = null;
    public UIBattleZoneResultRankChange ResultRankChange;
    public UIBattleZoneResultTierChange ResultTierChange = null;
    public UIBattleZoneResultButtons ResultBottons = null;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_BattleZone_RealTime_Result;
    }


    public override void SetPageData (PageBaseData pageData)
    {
        ResultStageId = Player.Instance.CurrentPartyStageId;
        ResultSpotId = Player.Instance.CurrentPartySpotId;
        ResultStageType = Player.Instance.CurrentStageType;
    }

    public override void OnPreEnable ()
    {
        MiniChatView = false;
    }

    public override void OnPostEnable ()
    {
        Initalize();
    }

    public void Initalize()
    {
        MiniChatView = false;
        M2.UI.OffRestrictESC();

        // All seven widgets start hidden; each cut scene activates only the ones its stage type
        // uses.
        GoodsBonusList.gameObject.SetActive( false );
        ResultMiniInfoSlot.SafeSetActive(false);
        ResultBottons.SafeSetActive(false);
        ResultRealTimeSlot.SafeSetActive(false);
        ResultAsyncPvpSlot.SafeSetActive(false);
        ResultTierChange.SafeSetActive(false);
        ResultRankChange.SafeSetActive(false);
        
        ResultMiniInfoSlot.Initialize();
        ResultMiniInfoSlot.SetCutSceneData();
        // Widget initialization branches on GBattleZoneHelper.StageType, whereas the cut scene
        // choice below uses ResultStageType copied from Player.
        if (GBattleZoneHelper.StageType == StageType.RANK_ROB)
            ResultRankChange.Initialze();
        else
            ResultTierChange.Initialze();

        // Building the iterator here runs none of Co_PlayCaracterMotion's body; it starts only
        // when NotifyMgr steps the cut scene.
        CutSceneBaseData playCaracterMotion = new CutSceneBaseData(Co_PlayCaracterMotion(), PriorityType.RESULT_READY);
        playCaracterMotion.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        playCaracterMotion.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(playCaracterMotion);

        // The rank rob path registers three entries, each with its own priority: the rank change
        // effect, the first-clear reward and the async result panel.
        if (ResultStageType == StageType.RANK_ROB)
        {
            CutSceneBaseData rankRobButtle = new CutSceneBaseData(Co_ChangeRankRob(), PriorityType.RESULT_RANK_CHANGE);
            rankRobButtle.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
            rankRobButtle.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(rankRobButtle);

            CutSceneBaseData firstReward = new CutSceneBaseData(Co_FirstReward(), PriorityType.RESULT_REAL_TIME_PVP_REWARD);
            firstReward.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
            firstReward.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(firstReward);

            CutSceneBaseData realTimeButtle = new CutSceneBaseData(Co_RankRobBattleResult(), PriorityType.RESULT_RANK_ROB_END);
            realTimeButtle.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
            realTimeButtle.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(realTimeButtle);
        }
        else if (ResultStageType != StageType.BZ_TOURNAMENT)
        {
            // BZ_TOURNAMENT skips this whole block, so a tournament result shows only the pose,
            // the higher-equipment check and the buttons. Async arena and offering stages use the
            // async panel; every other type uses the real-time panel.
            if (ResultStageType == StageType.BZ_ARENA_ASYNC || ResultStageType == StageType.BZ_OFFERING_ASYNC)
            {
                CutSceneBaseData asyncPvpButtle = new CutSceneBaseData(Co_AsyncPVPBattleResult(), PriorityType.RESULT_REAL_TIME_PVP_REWARD);
                asyncPvpButtle.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
                asyncPvpButtle.SetContinuousCutSceneImmedeately(true);
                NotifyMgr.Instance.AddNotifyData(asyncPvpButtle);
            }
            else
            {
                CutSceneBaseData realTimeButtle = new CutSceneBaseData(Co_RealTimePVPBattleResult(), PriorityType.RESULT_REAL_TIME_PVP_REWARD);
                realTimeButtle.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
                realTimeButtle.SetContinuousCutSceneImmedeately(true);
                NotifyMgr.Instance.AddNotifyData(realTimeButtle);
            }

            // Tier change is queued for both panel types; the coroutine itself exits at once when
            // MyTierChange is NONE.
            CutSceneBaseData tierChangeAction = new CutSceneBaseData(Co_TierChangeEffect(), PriorityType.RESULT_TIER_CHANGE);
            tierChangeAction.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
            tierChangeAction.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(tierChangeAction);
        }

        CutSceneBaseData checkHigherEquipItem = new CutSceneBaseData(GBattleZoneHelper.Co_CheckHigherEquipList(), PriorityType.RESULT_CHECK_HIGHER_EQUIP_LIST);
        // ESC pops the higher-equipment list if it is the current additive page, and the handler
        // returns true either way. Unlike the other entries, this one sets no input or ESC
        // restriction flags.
        checkHigherEquipItem.OnHandleESC = () => {
                               if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_HigherEquipItemList)
                                   M2.UI.PopAdditivePage(UIPageKind.Page_HigherEquipItemList);
                               return true;
                           };
        checkHigherEquipItem.SetContinuousCutSceneImmedeately(true);
        NotifyMgr.Instance.AddNotifyData(checkHigherEquipItem);

        CutSceneBaseData cutSceneResultVisibleButton = new CutSceneBaseData(Co_VisibleButton(), PriorityType.RESULT_END);
        cutSceneResultVisibleButton.SetFlag(CutSceneBitFlag.RESTRIC_INPUT, CutSceneBitFlag.RESTRIC_ESC);
        cutSceneResultVisibleButton.SetContinuousCutSceneImmedeately( true );
        NotifyMgr.Instance.AddNotifyData(cutSceneResultVisibleButton);
    }

    /// <summary>
    /// A win is either a RealTimeBattleResult equal to GPvpBattleHelper.GetMyTeamType() or an
    /// AsyncBattleResult of WIN; anything else plays the fail sound and lose pose. Both branches
    /// first wait one unscaled second.
    /// </summary>
    public IEnumerator Co_PlayCaracterMotion()
    {
        if (GBattleZoneHelper.BattleResultData.RealTimeBattleResult == GPvpBattleHelper.GetMyTeamType() || GBattleZoneHelper.BattleResultData.AsyncBattleResult == BattleResult.WIN)
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_44_STAGE_FINISH_POSE);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_A);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, volumeScale: 1f, delay: 0.5f);
            
            yield return M2.Player.Instance.PlayWin();
        }
        else
        {
            yield return new WaitForSecondsRealtime(1.0f);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_16_STAGERESULT_FAIL);
            SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_WINGFLAP_B, volumeScale: 1f, delay: 0.5f);

            yield return M2.Player.Instance.PlayLose();
        }

    }

    //RealTimePVP 결과
    public IEnumerator Co_RealTimePVPBattleResult()
    {
        // The slot is initialized before activation, and the bonus list is filled from Player's
        // current stage type, faction and stage id; the step then holds for 2 seconds of scaled
        // time.
        ResultRealTimeSlot.Initialize();
        ResultRealTimeSlot.SafeSetActive(true);
        GoodsBonusList.gameObject.SetActive( true );
        GoodsBonusList.UpdateBonusList(new StageContentInfo(Player.Instance.CurrentStageType, Player.Instance.Faction, Player.Instance.CurrentPartyStageId), true);

        yield return new WaitForSeconds(2.0f);
    }

    /// <summary>
    /// Same sequence as the real-time version, using the async PvP slot instead.
    /// </summary>
    public IEnumerator Co_AsyncPVPBattleResult()
    {
        ResultAsyncPvpSlot.Initialize();
        ResultAsyncPvpSlot.SafeSetActive(true);
        GoodsBonusList.gameObject.SetActive( true );
        GoodsBonusList.UpdateBonusList(new StageContentInfo(Player.Instance.CurrentStageType, Player.Instance.Faction, Player.Instance.CurrentPartyStageId), true);

        yield return new WaitForSeconds(2.0f);
    }

    public IEnumerator Co_TierChangeEffect()
    {
        // A NONE tier change ends the step immediately, leaving the panels as they are.
        if (GBattleZoneHelper.BattleResultData.MyTierChange == TierChangeType.NONE)
            yield break;

        // The mini info and both result panels are hidden while the tier effect plays. Afterward
        // the mini info and only the panel matching the stage type are restored: async for arena
        // or offering async, real-time otherwise.
        ResultMiniInfoSlot.SetWidgetShow( false );
        ResultRealTimeSlot.SetWidgetShow( false );
        ResultAsyncPvpSlot.SetWidgetShow( false );
        ResultTierChange.SafeSetActive(true);

        yield return ResultTierChange.Co_Effect();

        ResultTierChange.SafeSetActive(false);

        ResultMiniInfoSlot.SetWidgetShow( true );
        if (ResultStageType == StageType.BZ_ARENA_ASYNC ||
            ResultStageType == StageType.BZ_OFFERING_ASYNC)
        {
            ResultAsyncPvpSlot.SetWidgetShow( true );
        }
        
        else
        {
            ResultRealTimeSlot.SetWidgetShow( true );
        }
    }

    /// <summary>
    /// MiniChatView is raised before UpdateMiniChattingVisible so the refresh sees the new value.
    /// The buttons are initialized before they are activated, and the step lasts one frame.
    /// </summary>
    public IEnumerator Co_VisibleButton()
    {
        MiniChatView = true;
        SceneSwitchManager.Instance.UpdateMiniChattingVisible();
        ResultBottons.Initialze();

        ResultBottons.SafeSetActive(true);

        yield return null;
    }

    public IEnumerator Co_ChangeRankRob()
    {
        // Only an async WIN shows the rank change effect; any other result makes this step do
        // nothing. After the effect, the async panel is shown again while the real-time panel
        // stays hidden.
        if (GBattleZoneHelper.BattleResultData.AsyncBattleResult == BattleResult.WIN)
        {
            ResultRealTimeSlot.SetWidgetShow( false );
            ResultAsyncPvpSlot.SetWidgetShow( false );
            ResultTierChange.SafeSetActive(false);
            ResultRankChange.SafeSetActive(true);

            yield return ResultRankChange.Co_Effect();
            
            ResultRankChange.SafeSetActive(false);

            ResultAsyncPvpSlot.SetWidgetShow(true);
        }
    }

    public IEnumerator Co_FirstReward()
    {
        // A reward list pops up only when the RANK_ROB_FIRST_CLEAR entry exists and holds at least
        // one item. Only the first item is used, so a list of two items still shows one reward;
        // the description is formatted with RankRobAfterRank.
        if (GBattleZoneHelper.BattleResultData.RewardObjectListDic.ContainsKey(StageFinishRewardType.RANK_ROB_FIRST_CLEAR) && 0 < GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.RANK_ROB_FIRST_CLEAR].Count)
        {
            StageRewardItem reward = GBattleZoneHelper.BattleResultData.RewardObjectListDic[StageFinishRewardType.RANK_ROB_FIRST_CLEAR][0];
            string desc = M2Util.OutputStringFormat(M2StrID.RANK_ROB_RESULT_REWARD_DESC, GBattleZoneHelper.BattleResultData.RankRobAfterRank);
            string title = M2Util.OutputString(M2StrID.RANK_ROB_RESULT_REWARD_TITLE, StringType.UI);
            List<IRewardData> rewardList = new List<IRewardData>();
            rewardList.Add(new RewardItemData((int)reward.RewardId, reward.RewardAmount));
            PageRewardList.PageData pageData = new PageRewardList.PageData(rewardList, desc, title, string.Empty, true);
            M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData); 
        }
        
        // The step yields once whether or not the popup was pushed.
        yield return null;
    }

    /// <summary>
    /// Initializes, activates and shows the async panel for rank rob, then holds for 2 seconds of
    /// scaled time.
    /// </summary>
    public IEnumerator Co_RankRobBattleResult()
    {
        ResultAsyncPvpSlot.Initialize();
        ResultAsyncPvpSlot.SafeSetActive(true);
        ResultAsyncPvpSlot.SetWidgetShow(true);

        yield return new WaitForSeconds(2.0f);
    }
}
