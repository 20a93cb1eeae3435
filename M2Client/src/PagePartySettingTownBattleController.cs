/*
 * Drives the party-setting page for town battles. The mode comes from TownBattlePageData and picks
 * the title, the bottom start control, which start checks run and which search request goes to the
 * server. SetPageControllerData must run first, because every later method reads the mode, target
 * id and revenge fields it stores. On start, BattleStageStart keeps a clone of the party data in
 * GTownBattleHelper, starts the game, saves the party setting and sends one of three search
 * packets. UpdatePartyData rebuilds the player's town-battle party for the same revenge type.
 */
using SytaVia;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2Network;

public class PagePartySettingTownBattleController : PagePartySettingNormalBaseController
{
    /// <summary>
    /// Read by the title, bottom bar, start checks and BattleStageStart; each compares it to
    /// particular TownBattleType values and sends every other value down its default branch.
    /// </summary>
    private TownBattleType mTownBattleType;
    /// <summary>
    /// Compared with Player.Instance.PcDbId to tell the player's own practice from a practice
    /// against someone else, and sent as the revenge or practice target id.
    /// </summary>
    private long mTargetPcDbId;
    private TownBattleRevengeType mRevengeType;
    /// <summary>
    /// Only sent with the revenge search request.
    /// </summary>
    private DateTime mRevengeTargetHistoryTime;

    public PagePartySettingTownBattleController()
    {
    }

    public override void SetPageControllerData(PageBaseData pageData)
    {
        // If pageData is not a TownBattlePageData, none of the four town-battle fields are
        // assigned here; only the reset and default data apply.
        ResetPageControllerData();
        SetPageContorllerDefaultData(pageData);

        PagePartySetting.TownBattlePageData partySettingData = pageData as PagePartySetting.TownBattlePageData;
        if (partySettingData != null)
        {
            mTownBattleType = partySettingData.TownBattleType;
            mRevengeTargetHistoryTime = partySettingData.RevengeTargetHistoryTime;
            mTargetPcDbId = partySettingData.TargetPcDbId;
            mRevengeType = partySettingData.RevengeType;

            // Town battles use no spot or stage id, so both are zeroed and the stage type is fixed
            // to TOWN_BATTLE.
            mPagePartySettingSpotId = 0;
            mPagePartySettingStageId = 0;
            PagePartySettingStageType = StageType.TOWN_BATTLE;
        }

        // Cleared on every call, whatever the page data, so a party snapshot stored by an earlier
        // BattleStageStart is not carried into this page.
        GTownBattleHelper.TempSavePartyInfoData = null;
    }

    public override void SetTitleName()
    {
        // Practice against the player's own id and practice against another id get different
        // titles; every other mode shares the town-battle title.
        if (mTownBattleType == TownBattleType.PRACTICE)
        {
            if (mTargetPcDbId == Player.Instance.PcDbId)
            {
                mPagePartySetting.StageName.text = M2Util.OutputString(M2StrID.PAGE_PARTY_PRACTICE_TOWNBATTLE_STAGENAME, StringType.UI);
            }
            else
            {
                mPagePartySetting.StageName.text = M2Util.OutputString(M2StrID.PAGE_PARTY_FRIEND_PRACTICE_TOWNBATTLE_STAGENAME, StringType.UI);
            }
        }
        else
        {
            mPagePartySetting.StageName.text = M2Util.OutputString(M2StrID.PAGE_PARTY_TOWNBATTLE_STAGENAME, StringType.UI);
        }
    }

    public override ClassAttribute SetBestAttribute()
    {
        // Town battles show no boss attribute: the root is hidden and the inherited
        // mStageBossAttribute is returned untouched.
        GameObjectExt.SafeSetActive(mPagePartySetting.BossAttributeRoot, false);

        return mStageBossAttribute;
    }

    public override List<PartySettingSlotData> GetPartySlotInfoLeftTop()
    {
        // Four left-top slots in this order: class, NPC, party buff and top combat power; the buff
        // and combat-power slots pass their extra arguments as given.
        List<PartySettingSlotData> slotDataList = new List<PartySettingSlotData>();

        slotDataList.Add(new PartySettingSlotData("PARTY_SETTING_PC_CLASS", PagePartySetting.INFO_SLOT_TYPE.PC_CLASS, true));
        slotDataList.Add(new PartySettingSlotData("PARTY_SETTING_NPC", PagePartySetting.INFO_SLOT_TYPE.NPC, true));
        slotDataList.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_BUFF, true, 0, 95));
        slotDataList.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_TOP", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_TOP, true, 0, 0));

        return slotDataList;
    }

    /// <summary>
    /// The left-top slots need no extra setup here.
    /// </summary>
    public override void InitPartySlotInfoLeftTop()
    {
    }

    public override List<PartySettingSlotData> GetPartySlotInfoLeftBottom()
    {
        // The empty list leaves the left-bottom area without slots, so the matching Init below has
        // nothing to do.
        List<PartySettingSlotData> slotDataList = new List<PartySettingSlotData>();

        return slotDataList;
    }

    public override void InitPartySlotInfoLeftBottom()
    {
    }

    public override void SetViewBottomObjectList()
    {
        ResetViewBottomObject();

        // Normal and tutorial battles end with START; revenge, practice and any other mode end
        // with START_LABEL instead. The first two entries are the same in both branches.
        if (mTownBattleType == TownBattleType.TOWN_BATTLE ||
           mTownBattleType == TownBattleType.TUTORIAL)
        {
            // Character
            mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);

            // AutoParty
            mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);

            // Start
            mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);
        }
        else
        {
            // Character
            mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);

            // AutoParty
            mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);

            // Start
            mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START_LABEL);
        }

        SetViewBottomObject();
    }

    protected override void SetViewBottomObject_Start()
    {
        mPagePartySetting.StartGoodsPointButton.gameObject.SetActive(true);
        // The glow effect handle is kept in mPagePartySetting.StartListenerFx through the ref
        // argument.
        GUIHelper.UpdateButtonFocusFx(mPagePartySetting.StartGoodsPointButton.EventListener, "UI_EFFECT@BUTTON_GLOW_18", ref mPagePartySetting.StartListenerFx);

        // In either tutorial state, the cost shown comes from a TownBattleContentInfo built for
        // the player's faction, and the point display is turned on.
        if (GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial())
        {
            var addedTownBattleCost = (int)M2SharedConfig.Instance.TOWNBATTLE_SEARCH_COST;
            var tempOriginTownBattle = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.SLOW_COST__TOWNBATTLE_DEFEAT_COUNT, addedTownBattleCost); // 느림보 처치
            var isTownBattleFreeCostEvent = addedTownBattleCost != tempOriginTownBattle;

            mPagePartySetting.StartGoodsPointButton.Point.SetEnterStageCost(new TownBattleContentInfo(Player.Instance.Faction));
            mPagePartySetting.StartGoodsPointButton.Point.SafeSetActive(true);
        }
        else
        {
            mPagePartySetting.StartGoodsPointButton.Point.SetEnterStageCost(new TownBattleContentInfo(Player.Instance.Faction));
            mPagePartySetting.StartGoodsPointButton.Point.SafeSetActive(true);
        }

        // activeSelf reads the Point's own flag, so the label type follows the SafeSetActive call
        // above and not the state of its parents.
        if (mPagePartySetting.StartGoodsPointButton.Point.gameObject.activeSelf)
        {
            mPagePartySetting.StartGoodsPointButton.SetLabelType(UIGoodsPointButton.LabelType.POINTLABEL);
        }
        else
        {
            mPagePartySetting.StartGoodsPointButton.SetLabelType(UIGoodsPointButton.LabelType.SINGLELABEL);
        }

        // Every mode that reaches this method gets the search text on the button.
        mPagePartySetting.StartGoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.PAGE_PARTY_SETTING_TOWNBATTLE_SEARCH, StringType.UI));
    }

    protected override void SetViewBottomObject_StartLabel()
    {
        mPagePartySetting.StartLabelListener.SafeSetActive(true);

        // Revenge and the two practice cases get their own label; any other mode leaves the label
        // empty.
        if (mTownBattleType == TownBattleType.REVENGE)
            mPagePartySetting.StartLabel.text = M2Util.OutputString(M2StrID.PAGE_PARTY_SETTING_TOWNBATTLE_REVENGE, StringType.UI);
        else if (mTownBattleType == TownBattleType.PRACTICE)
        {
            if (mTargetPcDbId == Player.Instance.PcDbId)
            {
                mPagePartySetting.StartLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_DEFENSE_DECK_TOWNBATTLE_PRACTICE, StringType.UI);
            }
            else
            {
                mPagePartySetting.StartLabel.text = M2Util.OutputString(M2StrID.TOWNMAP_DEFENSE_DECK_TOWNBATTLE_FRIEND_PRACTICE, StringType.UI);
            }
        }
        else
            mPagePartySetting.StartLabel.text = string.Empty;
    }

    public override bool CheckStageStartList()
    {
        mPagePartySettingCheckStartStageList.Clear();

        // Class and skill-tree checks run for every mode; practice and tutorial get only these
        // two.
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);

        // Only normal battles check the goods cost; normal and revenge battles also check the
        // event key.
        if (mTownBattleType == TownBattleType.TOWN_BATTLE)
        {
            mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
        }
        if (mTownBattleType == TownBattleType.TOWN_BATTLE ||
               mTownBattleType == TownBattleType.REVENGE)
        {
            mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY);
        }


        return CheckStageStart();
    }

    protected override bool CheckStartStage_EventKey(Stage_Data stageData)
    {
        // Delegates to Player.CheckEventKey with the configured cost type and count and returns
        // its answer; stageData is not used.
        if (Player.Instance.CheckEventKey(M2SharedConfig.Instance.TOWNBATTLE_COST_TYPE, true,
                (int)M2SharedConfig.Instance.TOWNBATTLE_COST_NUM) == false)
            return false;

        return true;
    }

    protected override bool CheckStartStage_Cost(Stage_Data stageData)
    {
        // Stays 0 until the town-battle tutorial is cleared, so before that goods are checked
        // against a cost of 0.
        var addedTownBattleCost = 0;

        if (GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial())
        {
            addedTownBattleCost = (int)M2SharedConfig.Instance.TOWNBATTLE_SEARCH_COST;
            // After the tutorial, the configured search cost is passed through the operation-event
            // calculation. For example, a config cost of 100 that the event turns into 50 means 50
            // cash goods points are checked.
            var tempOriginTownBattle = Player.Instance.GetOperationEventCalculatedValue(OperationEventType.SLOW_COST__TOWNBATTLE_DEFEAT_COUNT, addedTownBattleCost); // 느림보 처치
            var isTownBattleFreeCostEvent = addedTownBattleCost != tempOriginTownBattle;

            addedTownBattleCost = tempOriginTownBattle;
        }

        if (Player.Instance.CheckGoods(ItemCategory.CASH_GOODS_POINT, addedTownBattleCost, true) == false)
            return false;
        return true;
    }

    public override void CheckStageStartAskList()
    {
        // Only the empty-class prompt applies to town battles.
        mPagePartySettingCheckStartStageAskList.Clear();

        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS);
    }

    public override void UpdatePartyData()
    {
        // The reset must come first, or it would clear the town-battle party just built with the
        // stored revenge type; the stage type is set last.
        Player.Instance.ResetPartyData();
        Player.Instance.UpdateTownBattlePartyData(SpawnEventType.NONE, mRevengeType);
        Player.Instance.SetCurrentStageType(StageType.TOWN_BATTLE);
    }

    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        // The Clone() result is stored in GTownBattleHelper before the game starts and the setting
        // is saved; SetPageControllerData clears it on the next page setup.
        GTownBattleHelper.TempSavePartyInfoData = mPagePartySetting.PartySettingInfoSaveData.Clone();
        GBattleZoneHelper.StartGame(mPagePartySetting.PartySettingInfoSaveData, true);
        mPagePartySetting.SavePartySetting();

        // Before the tutorial is cleared, the tutorial search is sent whatever the mode.
        if (GameManager.Instance.TutorialSystem.IsClearTownBattleTutorial() == false)
        {
            var packet = new CGSearchTownBattleTutorialReqPacket();
            GGameServer.Instance.Send(packet);
        }
        else
        {
            if (mTownBattleType == TownBattleType.REVENGE)
            {
                // Revenge sends the target request with the revenge type, target id and history
                // time.
                var packet = new CGSearchTownBattleTargetReqPacket();
                packet.TownBattleRevengeType = mRevengeType;
                packet.RevengeTargetID = mTargetPcDbId;
                packet.RevengeTargetHistoryTime = mRevengeTargetHistoryTime;
                GGameServer.Instance.Send(packet);
            }
            else if (mTownBattleType == TownBattleType.PRACTICE)
            {
                var packet = new CGSearchTownBattlePracticeReqPacket();
                packet.TargetId = mTargetPcDbId;
                GGameServer.Instance.Send(packet);
            }
            else
            {
                // Normal and any other mode send the target request with only the revenge type
                // set.
                var packet = new CGSearchTownBattleTargetReqPacket();
                packet.TownBattleRevengeType = mRevengeType;
                GGameServer.Instance.Send(packet);
            }
        }
    }
}
