/*
 * Sets up the party-setting page for an asynchronous team PvP stage, deriving from the base
 * controller directly. Real-time battle page data supplies the stage id, spot id and stage type.
 * The title is the stage's name, and the boss attribute area is hidden. Left-side info slots are
 * declared as a team PvP slot on top and a combat power slot below, and each init method fetches
 * its slot from the page by type. Start checks and pre-start questions are rebuilt on every call.
 * Starting sends only the class list, then launches the game and saves the party.
 */
using System.Collections.Generic;

using M2Network;
using SytaVia;

using M2Share;
using M2Share.Packet.CGPacket;

using UnityEngine;

public class PagePartySettingAsyncTeamPvpController : PagePartySettingBaseController
{
    public PagePartySettingAsyncTeamPvpController() : base()
    {
    }

    public override void SetPageControllerData(PageBaseData pageData)
    {
        ResetPageControllerData();
        SetPageContorllerDefaultData(pageData);

        // Any other page data type leaves the values from ResetPageControllerData in place.
        PagePartySetting.RealTimeBattlePageData paramData = pageData as PagePartySetting.RealTimeBattlePageData;

        if (paramData != null)
        {
            int stageId = paramData.StageId;

            Spot_Data spotData = GStageHelper.GetSpotTableData(stageId);
            // A stage with no spot table row keeps the reset spot id, while the stage id and type
            // are still set.
            if (spotData != null)
            {
                mPagePartySettingSpotId = (int)spotData.ID;
            }
            this.mPagePartySettingStageId = stageId;
            PagePartySettingStageType = GStageHelper.GetStageTypeByStageId(mPagePartySettingStageId);
        }
    }

    public override void SetTitleName()
    {
        mPagePartySetting.StageName.text = GStageHelper.GetStageName(mPagePartySettingStageId);
    }

    public override ClassAttribute SetBestAttribute()
    {
        // The attribute area is hidden, and the stored mStageBossAttribute is returned as it
        // already stands.
        mPagePartySetting.BossAttributeRoot.SafeSetActive(false);
        return mStageBossAttribute;
    }

    public override List<PagePartySettingBaseController.PartySettingSlotData> GetPartySlotInfoLeftTop()
    {
        List<PagePartySettingBaseController.PartySettingSlotData> data = new List<PagePartySettingBaseController.PartySettingSlotData>();
        // Each entry holds a string key, a slot type and a flag; the slot type is what
        // InitPartySlotInfoLeftTop later fetches.
        data.Add(new PagePartySettingBaseController.PartySettingSlotData("PARTY_SETTING_TEAM_PVP", PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_ASYNC, true));

        return data;
    }

    public override void InitPartySlotInfoLeftTop()
    {
        UIPartySettingTeamPvPInfoSlot slot = mPagePartySetting.GetInfoSlot<UIPartySettingTeamPvPInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_ASYNC);
        // This uses Unity's object truth test, so a missing or destroyed slot skips the setup.
        if (slot)
        {
            slot.SetAsyncTeamSlot();
        }
    }

    public override List<PagePartySettingBaseController.PartySettingSlotData> GetPartySlotInfoLeftBottom()
    {
        List<PagePartySettingBaseController.PartySettingSlotData> data = new List<PagePartySettingBaseController.PartySettingSlotData>();
        data.Add(new PagePartySettingBaseController.PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_DOWN", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_DOWN, true));
        return data;
    }

    public override void InitPartySlotInfoLeftBottom()
    {
        UIPartysettingDifficultyInfoSlot slot = mPagePartySetting.GetInfoSlot<UIPartysettingDifficultyInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_DOWN);
        // The slot is fetched by type, and its stage power list is filled only when the slot
        // exists.
        if (slot)
        {
            slot.SetStagePowerList();
        }
    }

    public override void SetViewBottomObjectList()
    {
        ResetViewBottomObject();

        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.COIN_SHOP);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.RANKING);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START_PVP_ASNYC);

        SetViewBottomObject();
    }

    public override bool CheckStageStartList()
    {
        // The list is cleared first, so repeated calls do not stack entries. CheckStageStart then
        // runs these five checks, and its result is returned.
        mPagePartySettingCheckStartStageList.Clear();

        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.ALREADY_MATCHING);

        return CheckStageStart();
    }

    protected override bool CheckStartStage_Already_Matching()
    {
        // The already-matching check passes or fails with the player's matching registration
        // check, called with true.
        return Player.Instance.CanRegisterMatchingWithoutTime(true);
    }

    public override void CheckStageStartAskList()
    {
        // The list is cleared before each rebuild. The questions cover an empty class slot,
        // inventory and NPC storage.
        mPagePartySettingCheckStartStageAskList.Clear();

        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.INVENTORY);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_STORAGE);
    }

    public override void UpdatePartyData()
    {
        // Only the party data is reset; no mode-specific party data is rebuilt for this page.
        Player.Instance.ResetPartyData();
    }

    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        // The function type is not consulted. Unlike the single async PvP page, this request
        // carries only the class list and no NPC list.
        CGStartAsyncPvpReqPacket reqPacket = new CGStartAsyncPvpReqPacket();
        reqPacket.StageId = mPagePartySettingStageId;
        reqPacket.PcClassIdList = new List<int>(mPagePartySetting.PartySettingInfoSaveData.PcClassIdList);
        GGameServer.Instance.Send(reqPacket);

        GBattleZoneHelper.StartGame(this.mPagePartySetting.PartySettingInfoSaveData, false);
        mPagePartySetting.SavePartySetting();
    }
}
