/*
 * Base setup for PvP party-setting pages. The stage name goes into the plain StageName label and
 * the boss attribute panel is hidden. The upper left panel gets class, NPC, party buff and combat
 * power slots, while the lower left panel gets none. Before a start it runs the main class, skill
 * tree, cost, event key and already-matching checks, and the start button is relabelled with the
 * PvP start text.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Client;

public class PagePartySettingPvpBaseController : PagePartySettingBaseController
{
    public PagePartySettingPvpBaseController() : base()
    {
    }

    public override void SetPageControllerData(PageBaseData pageData)
    {
        ResetPageControllerData();
        SetPageContorllerDefaultData(pageData);
    }

    public override void SetTitleName()
    {
        mPagePartySetting.StageName.text = GStageHelper.GetStageName(mPagePartySettingStageId);
    }

    public override SytaVia.ClassAttribute SetBestAttribute()
    {
        // No boss attribute is worked out for PvP. The panel is hidden and whatever
        // mStageBossAttribute already holds is returned unchanged.
        GameObjectExt.SafeSetActive(mPagePartySetting.BossAttributeRoot, false);

        return mStageBossAttribute;
    }

    public override List<PartySettingSlotData> GetPartySlotInfoLeftTop()
    {
        List<PartySettingSlotData> result = new List<PartySettingSlotData>();

        result.Add(new PartySettingSlotData("PARTY_SETTING_PC_CLASS", PagePartySetting.INFO_SLOT_TYPE.PC_CLASS, true, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_NPC", PagePartySetting.INFO_SLOT_TYPE.NPC, true, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_BUFF, true, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_TOP", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_TOP, true, 0, 0));
        
        return result;
    }

    public override void InitPartySlotInfoLeftTop()
    {

    }

    public override List<PartySettingSlotData> GetPartySlotInfoLeftBottom()
    {
        // An empty list leaves the lower left panel without slots.
        List<PartySettingSlotData> result = new List<PartySettingSlotData>();
        
        return result;
    }

    public override void InitPartySlotInfoLeftBottom()
    {

    }

    public override void SetViewBottomObjectList()
    {
        // Unlike the normal stage list, there is no instant clear, auto start or offline battle
        // control here; coin shop and ranking are added instead.
        ResetViewBottomObject();
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.COIN_SHOP);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.RANKING);

        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);

        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);

        SetViewBottomObject();
    }

    protected override void SetViewBottomObject_Start()
    {
        // The base setup runs first, then the start button label is replaced with the PvP start
        // text.
        base.SetViewBottomObject_Start();

        mPagePartySetting.StartGoodsPointButton.SetLabel(M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_BATTLE_PVP_START));
    }

    public override bool CheckStageStartList()
    {
        // Compared with normal stages, BUFF_COST is left out and EVENT_KEY and ALREADY_MATCHING
        // are added. The list is rebuilt on every call.
        mPagePartySettingCheckStartStageList.Clear();
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY);

        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.ALREADY_MATCHING);

        return CheckStageStart();
    }

    protected override void SetViewBottomObject_AutoParty()
    {
        mPagePartySetting.AutoPartySetListener.SafeSetActive(true);
    }

    public override void CheckStageStartAskList()
    {
        // These are the normal stage prompts without NPC_DISADVENTAGE_ATTRIBUTE.
        mPagePartySettingCheckStartStageAskList.Clear();

        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.INVENTORY);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_STORAGE);
    }

    public override void UpdatePartyData()
    {
        // Only resets the player's party; no stage-specific party data is built here.
        Player.Instance.ResetPartyData();
    }

    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        
    }
}
