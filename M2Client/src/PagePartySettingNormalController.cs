/*
 * Registers the normal party-setting controller for two server replies. A successful instant clear
 * answer refreshes the instant clear ticket count. A successful enter-stage answer rebuilds party
 * data and applies the packet's stage info, while any error code switches continuous battle off.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;

public class PagePartySettingNormalController : PagePartySettingNormalBaseController
{
    public PagePartySettingNormalController() : base()
    {
    }

    protected override void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_EnterStageAnsPacketId, EnterStageAnsPacketHandler);

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_InstantClearAnsPacketId, InstantClearReqPacketHandler);        
    }

    private void InstantClearReqPacketHandler(PacketBase recvedPacket)
    {
        GCInstantClearAnsPacket packet = recvedPacket as GCInstantClearAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.Normal)
        {
            // The refresh only changes the label on raid stages, because
            // SetViewBottomObject_InstantClear checks the stage type.
            SetViewBottomObject_InstantClear();
        }
    }

    private void EnterStageAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEnterStageAnsPacket packet = recvedPacket as GCEnterStageAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.Normal)
        {
            // Party data is rebuilt for the current stage and spot before the answer's stage info
            // is applied.
            UpdatePartyData();

            GStageHelper.SettingEnterStageAnsPacketInfo(packet);
        }
        else if(packet.ErrorCode == ContentsErrorCode.AlreadyReadyState)
        {
            GBattleZoneHelper.SetContinuousBattle(false, false);
            if (GQuestHelper.isClearMissionQuestStage(mPagePartySettingStageId, true))
            {
                return;
            }
        }
        else
        {
            GBattleZoneHelper.SetContinuousBattle(false, false);
        }
    }
}
