/*
 * Shows the party's total combat power on one label. RefreshInfoSlot sums GetCombatPower over the
 * character-list and team-PvP info slots it is given and refreshes each team-PvP slot on the way;
 * InitRefreshInfoSlot resets the label to 0. Two honor-title packet handlers, registered in Awake,
 * make the page refresh all info slots when title state changes.
 */
using SytaVia;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using UnityEngine;


public class UIPartySettingPartyCombatPointInfoSlot : UIPartySettingInfoSlot
{
    public UILabel CombatPoint;

	//Honor Part - Update
    private void Awake()
    {
        // Registered in Awake, so title updates are handled even before Initalize runs.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_CheckHonorTitleExpireAnsPacketId, CheckHonorTitleExpireAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_HonorTitleNotifyPacketId, HonorTitleNotifyPacketHandler);
    }

    public override void Initalize(int stageId, StageType stageType, ClassAttribute stageBossAttribute = ClassAttribute.NONE)
    {
        SetStageInitData(stageId, stageType, stageBossAttribute);
    }

    public override void InitRefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        GUIHelper.UpdateLabelByNumberFormat(CombatPoint, 0, Color.white);
    }

    public override void RefreshInfoSlot(Dictionary<PagePartySetting.INFO_SLOT_TYPE, UIPartySettingInfoSlot> slotList)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        int combatPower = 0;

        // Slot types not listed below add nothing to the total.
        foreach (var node in slotList)
        {
            switch (node.Key)
            {
                case PagePartySetting.INFO_SLOT_TYPE.PC_CLASS:
                case PagePartySetting.INFO_SLOT_TYPE.NPC:
				case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC:
				case PagePartySetting.INFO_SLOT_TYPE.NPC_DISPATCH:
                case PagePartySetting.INFO_SLOT_TYPE.GUILD_NPC_DISPATCH:
				case PagePartySetting.INFO_SLOT_TYPE.WORLDBOSS_NPC:
					combatPower += (node.Value as UIPartySettingCharListSlot).GetCombatPower();
                    break;
                case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_1:
                case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_2:
                case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_3:
                case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_4:
                case PagePartySetting.INFO_SLOT_TYPE.TEAM_PVP_ASYNC:
                    {
                        // Team-PvP slots are refreshed here as part of summing, so the page
                        // doesn't need to refresh them separately.
                        UIPartySettingTeamPvPInfoSlot slot = node.Value as UIPartySettingTeamPvPInfoSlot;

                        if (slot != null)
                        {
                            combatPower += slot.GetCombatPower();
                            slot.RefreshInfoSlot();
                        }
                    }
                    break;
            }
        }

        GUIHelper.UpdateLabelByNumberFormat(CombatPoint, combatPower, Color.white);
    }

	//Honor Part - Update
    private void CheckHonorTitleExpireAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCCheckHonorTitleExpireAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCCheckHonorTitleExpireAnsPacket;

        // A failed expiry check leaves the display unchanged; a title notify refreshes without any
        // check.
        if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS)
        {
            mPagePartySetting.RefreshInfoSlot();
        }
    }

    private void HonorTitleNotifyPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCHonorTitleNotifyPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCHonorTitleNotifyPacket;

        mPagePartySetting.RefreshInfoSlot();
    }
}
