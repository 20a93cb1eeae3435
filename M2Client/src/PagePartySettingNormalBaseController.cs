/*
 * Configures the party-setting page for normal stages. It names the stage, works out the boss
 * attribute from the stage's spawn data, picks the info slots and bottom controls, and lists the
 * start checks and confirmation prompts. Starting a battle builds a CGEnterStageReqPacket from the
 * page's saved party settings. A plain start sends that packet to the game server at once. Auto
 * battle first requires a stage clear level of at least 3 and then hands the packet to the auto
 * battle condition page instead of sending it.
 */
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;

public class PagePartySettingNormalBaseController : PagePartySettingBaseController
{
    public PagePartySettingNormalBaseController() : base()
    {
    }
    
    public override void SetPageControllerData(PageBaseData pageData)
    {
        ResetPageControllerData();
        SetPageContorllerDefaultData(pageData);
    }

    public override void SetTitleName()
    {
        mPagePartySetting.SetBossStageName(GStageHelper.GetStageName(mPagePartySettingStageId));
    }

    public override SytaVia.ClassAttribute SetBestAttribute()
    {
        // The stage row supplies the SPAWN key used to load the spawn data. The boss attribute
        // root is shown here first and is only hidden again below, when the boss event is not a
        // ChangeSpawn.
        Stage_Data currentStageData = M2TableDB.Stage.GetDataByID(mPagePartySettingStageId);
        GameObjectExt.SafeSetActive(mPagePartySetting.BossAttributeRoot, true);

        // bossName stays empty in three cases: the spawn data fails to load, it has no
        // SpawnEventType_BattlePhys boss event, or that event is not a ChangeSpawn.
        // GetAttributeOfBoss then receives the empty string.
        string bossName = string.Empty;
        SpawnData spawndata = ResourceMgr.LoadSpawnData(currentStageData.SPAWN, false);
        if (spawndata != null)
        {
            SpawnEventData bossSpawnEventData = SpawnDataUtil.GetBossSpawnEventData(spawndata, SpawnEventType.SpawnEventType_BattlePhys);
            if (bossSpawnEventData != null)
            {
                // For a ChangeSpawn event, the name returned by GetRandomSpawnInstanceName becomes
                // the boss name. Any other event kind hides the attribute root and leaves the name
                // empty.
                string randomSpawnInstanceName = SpawnDataUtil.GetRandomSpawnInstanceName(bossSpawnEventData);
                if (bossSpawnEventData.Kind == SpawnEventKind.ChangeSpawn)
                {
                    bossName = randomSpawnInstanceName;
                }
                else
                {
                    GameObjectExt.SafeSetActive(mPagePartySetting.BossAttributeRoot, false);
                }
            }
        }

        // The attribute is stored in mStageBossAttribute as well as returned, and the same value
        // sets both the icon and the label colour.
        mStageBossAttribute = GetAttributeOfBoss(bossName);
        GUIHelper.SetAttributeIcon(mPagePartySetting.StageBossAttribute, mStageBossAttribute);
        mPagePartySetting.BossAttributeLabel.text = M2Util.OutputString(M2StrID.PAGE_PARTY_SETTING_BOSS_ATTRI_LABEL);

        GUIHelper.SetAttributeLabelColor(mPagePartySetting.BossAttributeLabel, mStageBossAttribute);
        // Anchors update OnEnable, so they refresh whenever BossAttributeRoot becomes active again
        // after being toggled above.
        AnchorsController.SetAnchors(mPagePartySetting.BossAttributeRoot, UIRect.AnchorUpdate.OnEnable);

        return mStageBossAttribute;
    }

    /// <summary>
    /// Six slots for the upper left panel. GUILD_NPC and DIFFICULTY_TOP are the two built with
    /// false as the third argument; every other slot passes true, and every slot passes 0 for the
    /// last two arguments.
    /// </summary>
    public override List<PartySettingSlotData> GetPartySlotInfoLeftTop()
    {
        List<PartySettingSlotData> result = new List<PartySettingSlotData>();

        result.Add(new PartySettingSlotData("PARTY_SETTING_PC_CLASS", PagePartySetting.INFO_SLOT_TYPE.PC_CLASS, true, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_GUILD_NPC", PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC, false, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_NPC", PagePartySetting.INFO_SLOT_TYPE.NPC, true, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_BUFF, true, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_TOP", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_TOP, true, 0, 0));
        result.Add(new PartySettingSlotData("PARTY_SETTING_DIFFICULTY_TOP", PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_TOP, false, 0, 0));

        return result;
    }

    public override void InitPartySlotInfoLeftTop()
    {
        UIPartysettingDifficultyInfoSlot slot = mPagePartySetting.GetInfoSlot<UIPartysettingDifficultyInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.DIFFICULTY_TOP);
        // The Unity object test is false when GetInfoSlot yields no component, and then the
        // difficulty slot is simply not set up.
        if (slot)
        {
            slot.SetStagePowerList();
        }
    }

    /// <summary>
    /// The lower left panel holds only the plus-buff slot.
    /// </summary>
    public override List<PartySettingSlotData> GetPartySlotInfoLeftBottom()
    {
        List<PartySettingSlotData> result = new List<PartySettingSlotData>();

        result.Add(new PartySettingSlotData("PARTY_SETTING_PLUS_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_PLUS_BUFF, true, 0, 0));

        return result;
    }

    public override void InitPartySlotInfoLeftBottom()
    {
        UIPartySettingPlusBuffInfoSlot slot = mPagePartySetting.GetInfoSlot<UIPartySettingPlusBuffInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.PARTY_PLUS_BUFF);
        // As above, a missing plus-buff slot component is skipped without error.
        if (slot)
        {
            slot.SetPlusBuffData();
        }
    }

    /// <summary>
    /// Seven bottom controls are listed, but being listed does not by itself show a control. The
    /// overrides below show instant clear and offline battle only on raid stages, and auto start
    /// only when QuickBattle is not hidden.
    /// </summary>
    public override void SetViewBottomObjectList()
    {
        ResetViewBottomObject();
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.ITEM_INVENTORY);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.INSTANT_CLEAR);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_START);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.OFFLINE_BATTLE);

        SetViewBottomObject();
    }

    protected override void SetViewBottomObject_InstantClear()
    {
        // On non-raid stages this leaves the instant clear listener untouched. On raid stages the
        // label shows how many TICKET_INSTANT_CLEAR assets the player holds.
        if (PagePartySettingStageType == StageType.RAID)
        {
            mPagePartySetting.InstantClearListener.SafeSetActive(true);
            mPagePartySetting.InstantClearCount.text = M2Util.OutputStringFormat(M2StrID.POPUP_PARTY_SETTING_INSTANT_CLEAR, Player.Instance.GetAsset(ItemCategory.TICKET_INSTANT_CLEAR));
        }
    }

    protected override void SetViewBottomObject_AutoParty()
    {
        mPagePartySetting.AutoPartySetListener.SafeSetActive(true);
    }

    protected override void SetViewBottomObject_AutoStart()
    {
        // Auto start is shown for every QuickBattle lock state except HIDE, so a LOCK state still
        // shows it.
        GameObjectExt.SafeSetActive(mPagePartySetting.AutoStartListener,
            GContentLockHelper.GetContentsLockType(ContentsLock.QuickBattle) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE);
    }

    protected override void SetViewBottomObject_OffLineBattle()
    {
        // Offline battle needs a raid stage and a BattleSeal lock state other than LOCK or HIDE.
        if (PagePartySettingStageType == StageType.RAID &&
            GContentLockHelper.GetContentsLockType(ContentsLock.BattleSeal) != GContentLockHelper.CONTENTS_LOCK_STATE.LOCK &&
            GContentLockHelper.GetContentsLockType(ContentsLock.BattleSeal) != GContentLockHelper.CONTENTS_LOCK_STATE.HIDE)
        {
            mPagePartySetting.OfflineBattleListener.SafeSetActive(true);
        }
    }

    public override bool CheckStageStartList()
    {
        // The list is cleared and rebuilt on every call, so repeated calls never pile up duplicate
        // checks. The bool from CheckStageStart is returned unchanged.
        mPagePartySettingCheckStartStageList.Clear();
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.BUFF_COST);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);

        return CheckStageStart();
    }

    public override void CheckStageStartAskList()
    {
        // This only rebuilds the list of prompts for a normal start; nothing is evaluated here.
        mPagePartySettingCheckStartStageAskList.Clear();

        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_DISADVENTAGE_ATTRIBUTE);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.INVENTORY);
        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.NPC_STORAGE);
    }

    public override void UpdatePartyData()
    {
        Player.Instance.ResetPartyData();
        Player.Instance.UpdateNormalPartyData(mPagePartySettingStageId, mPagePartySettingSpotId, SpawnEventType.SpawnEventType_BattlePhys);
    }

    /// <summary>
    /// Each id list is copied into a new List, so later edits to PartySettingInfoSaveData do not
    /// alter a packet already built. LandEventSequence is always 0 here. The method is virtual, so
    /// subclasses can return another EnterStageReqBase.
    /// </summary>
    protected virtual EnterStageReqBase GetStageStartPacket()
    {
        CGEnterStageReqPacket reqPacket = new CGEnterStageReqPacket();
        reqPacket.NpcIdList = new System.Collections.Generic.List<System.Int64>(mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList);
        reqPacket.PcClassList = new System.Collections.Generic.List<System.Int32>(mPagePartySetting.PartySettingInfoSaveData.PcClassIdList);
        reqPacket.GuildMemberPcIdList = new System.Collections.Generic.List<System.Int64>(mPagePartySetting.PartySettingInfoSaveData.GuildMemberList);
        reqPacket.AutoPlay = mPagePartySetting.PartySettingInfoSaveData.AutoPlay;
        reqPacket.BuffIndex = mPagePartySetting.PartySettingInfoSaveData.BuffIndex;
        reqPacket.StageId = mPagePartySettingStageId;
        reqPacket.LandEventSequence = 0;
        return reqPacket;
    }    

    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        if (funcName == PagePartySetting.BATTLE_FUNC_TYPE.AUTO_BATTLE)
        {
            int clearLevel = Player.Instance.GetStageClearLevel(mPagePartySettingStageId);
            // Worked example: a clear level of 2 shows the NotQuickBattleStage error at once and
            // returns before any page is pushed or any setting is saved. A level of 3 passes.
            if (clearLevel < 3)
            {
                NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.NotQuickBattleStage, false);
                NotifyMgr.Instance.UpdateImmedeately();
                return;
            }

            // On this path the enter packet is built but not sent; it travels with the stage type
            // into the auto battle condition page.
            PageAutoBattleCondition.PageData pageAutoData = new PageAutoBattleCondition.PageData(GetStageStartPacket(), PagePartySettingStageType);

            M2.UI.PushAdditivePage(UIPageKind.Page_AutoBattleCondition, pageAutoData);
            GBattleZoneHelper.StartGame(mPagePartySetting.PartySettingInfoSaveData, false);
            mPagePartySetting.SavePartySetting();
        }
        else
        {
            // The plain start sends the enter request, starts the game with the saved party, saves
            // the setting and then sends a time sync packet. The server's reply is handled by
            // EnterStageAnsPacketHandler in PagePartySettingNormalController.
            EnterStageReqBase reqPacket = GetStageStartPacket();
            M2Network.GGameServer.Instance.Send(reqPacket);
            GBattleZoneHelper.StartGame(mPagePartySetting.PartySettingInfoSaveData, false);
            mPagePartySetting.SavePartySetting();
            TimeUtil.SendTimeSyncPacket();
        }
    }
}
