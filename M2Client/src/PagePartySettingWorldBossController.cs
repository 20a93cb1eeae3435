/*
 * Drives the party-setting page for world boss battles. It lays out class, NPC, combat-power and
 * plus-buff slots, adds an item inventory entry to the bottom bar, and runs six start checks led
 * by the boss open-time check. BattleStageStart sends a CGEnterWorldBossReqPacket and starts the
 * game at once. The answer arrives through the handler registered in Awake, and only an OK answer
 * updates the party data and applies the stage info from the packet.
 */
using SytaVia;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using UnityEngine;
using M2Network;

public class PagePartySettingWorldBossController : PagePartySettingNormalBaseController
{
    public PagePartySettingWorldBossController()
    {
    }

    protected override void Awake()
    {
        // Registers the answer handler for this object; without it an OK answer would never update
        // the party data.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EnterWorldBossAnsPacketId, EnterWorldBossAnsPacketHandler);
    }

    public override List<PartySettingSlotData> GetPartySlotInfoLeftTop()
    {
        List<PartySettingSlotData> slotDataList = new List<PartySettingSlotData>();

        slotDataList.Add(new PartySettingSlotData("PARTY_SETTING_PC_CLASS", PagePartySetting.INFO_SLOT_TYPE.PC_CLASS, true));
        slotDataList.Add(new PartySettingSlotData("PARTY_SETTING_WORLDBOSS_NPC", PagePartySetting.INFO_SLOT_TYPE.WORLDBOSS_NPC, true));
        slotDataList.Add(new PartySettingSlotData("PARTY_SETTING_PARTY_COMBAT_POINT_TOP", PagePartySetting.INFO_SLOT_TYPE.COMBAT_POWER_TOP, true));

        return slotDataList;
    }

    public override List<PartySettingSlotData> GetPartySlotInfoLeftBottom()
    {
        List<PartySettingSlotData> slotDataList = new List<PartySettingSlotData>();

        slotDataList.Add(new PartySettingSlotData("PARTY_SETTING_PLUS_BUFF", PagePartySetting.INFO_SLOT_TYPE.PARTY_PLUS_BUFF, true));

        return slotDataList;
    }

    public override void InitPartySlotInfoLeftBottom()
    {
        // GetInfoSlot may return no slot, which the Unity object test below skips; when a slot is
        // found, the plus buff is set from the player's defeat count.
        var plusBuffInfoSlot = mPagePartySetting.GetInfoSlot<UIPartySettingPlusBuffInfoSlot>(PagePartySetting.INFO_SLOT_TYPE.PARTY_PLUS_BUFF);

        if (plusBuffInfoSlot)
        {
            plusBuffInfoSlot.SetPlusBuffData(Player.Instance.DefeatCount);
        }
    }

    public override void SetViewBottomObjectList()
    {
        ResetViewBottomObject();

        // The item inventory entry comes first, ahead of the character, auto-party and start
        // entries.
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.ITEM_INVENTORY);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.CHARACTER);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.AUTO_PARTY);
        mPagePartySettingBottomObjectList.Add(PagePartySetting.BOTTOM_OBJECT_TYPE.START);

        SetViewBottomObject();
    }

    public override bool CheckStageStartList()
    {
        mPagePartySettingCheckStartStageList.Clear();

        // The open-time check is listed first, ahead of the class, skill-tree, buff-cost, cost and
        // event-key checks.
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.WORLD_BOSS_TIME_CHECK);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EMPTY_MIAN_PC_CLASS);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.PC_CLASS_SKILL_TREE);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.BUFF_COST);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.COST);
        mPagePartySettingCheckStartStageList.Add(PagePartySetting.CHECK_START_STAGE_TYPE.EVENT_KEY);

        return CheckStageStart();
    }

    public override void CheckStageStartAskList()
    {
        mPagePartySettingCheckStartStageAskList.Clear();

        mPagePartySettingCheckStartStageAskList.Add(PagePartySetting.CHECK_START_STAGE_ASK_TYPE.EMPTY_PC_CLASS);
    }

    public override bool CheckStartStage_WorldBoss_Check()
    {
        // Returns the result of Player.IsWorldBossOpenCheck(true) unchanged.
        if (Player.Instance.IsWorldBossOpenCheck(true) == false)
        {
            return false;
        }

        return true;
    }

    public override void UpdatePartyData()
    {
        // In this class it runs from the answer handler after an OK reply; it resets the party
        // before rebuilding it for the stored stage and spot ids.
        Player.Instance.ResetPartyData();
        Player.Instance.UpdateWorldBossPartyData(mPagePartySettingStageId, mPagePartySettingSpotId, SpawnEventType.NONE);
    }

    protected override EnterStageReqBase GetStageStartPacket()
    {
        CGEnterWorldBossReqPacket packet = new CGEnterWorldBossReqPacket();
        // New lists are built from the saved ids, so the packet holds its own list instances; the
        // spot comes from Player.WorldBossOpenSpotIndex, not from the page's spot id.
        packet.NpcIdList = new List<long>(mPagePartySetting.PartySettingInfoSaveData.NpcDbIdList);
        packet.PcClassList = new List<int>(mPagePartySetting.PartySettingInfoSaveData.PcClassIdList);
        packet.BuffIndex = mPagePartySetting.PartySettingInfoSaveData.BuffIndex;
        packet.SpotId = Player.Instance.WorldBossOpenSpotIndex;
        packet.AutoPlay = mPagePartySetting.PartySettingInfoSaveData.AutoPlay;

        return packet;
    }

    public override void BattleStageStart(PagePartySetting.BATTLE_FUNC_TYPE funcName)
    {
        // The request goes out before the game starts and the setting is saved; party data waits
        // for the answer handler, and a time-sync packet follows.
        EnterStageReqBase packet = GetStageStartPacket();
        GGameServer.Instance.Send(packet);

        GBattleZoneHelper.StartGame(mPagePartySetting.PartySettingInfoSaveData, false);
        mPagePartySetting.SavePartySetting();

        TimeUtil.SendTimeSyncPacket();
    }

    private void EnterWorldBossAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEnterWorldBossAnsPacket packet = recvedPacket as GCEnterWorldBossAnsPacket;

        // Only an OK error code updates the party data and stage info; any other code does nothing
        // in this handler.
        if (packet.ErrorCode == ContentsErrorCode.OK)
        {
            UpdatePartyData();
            GStageHelper.SettingEnterWorldBossStageAnsPacketInfo(packet);
        }
    }

}
