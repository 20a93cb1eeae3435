/*
 * Runs the guild help-request list: it shows Player.Instance.HelpGuildRequestList, asks the server
 * for a fresh list through TimeChecker, and lets the player accept a request. HandlePacket
 * receives GCRequestAnsPacket batches and sends each inner answer by packet id to either a list
 * reload or the removal of the accepted entry. mLastSelectSupportIndex carries the clicked row's
 * index from OnClickSupport to the accept answer.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share;
using M2Share.Packet.CGPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildHelp : MonoBehaviour
{
    public UIRecyclingContent HelpRecyclingContent;
    public GameObject NoHelpRequest;

    public List<GuildMemberInfo> HelpRequestList = new List<GuildMemberInfo>();

    private int mLastSelectSupportIndex = -1;

    public void Initialize()
    {
        HelpRequestList = Player.Instance.HelpGuildRequestList;

        M2Share.Packet.CGPacket.CGGetHelpLandListReqPacket packet = new M2Share.Packet.CGPacket.CGGetHelpLandListReqPacket();
        // When SafeProcess returns false, the list already held is drawn at once, including the
        // empty-state notice. In both cases the content is re-sorted below.
        bool result = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_GUILD_HELP_LIST, packet, HandlePacket);
        if (result == false)
        {
            UpdateHelpUI(true);
        }

        HelpRecyclingContent.SortAlphabetically();
    }

    private void UpdateHelpUI(bool resetPosition)
    {
        // A full list reload goes through SortAlphabetically, while a single removal after an
        // accept uses ResetChild instead.
        if (resetPosition)
        {
            HelpRecyclingContent.SortAlphabetically();
        }
        else
        {
            HelpRecyclingContent.ResetChild();
        }
        NoHelpRequest.SetActive(HelpRequestList.Count == 0);
    }

    public void OnClickSupport(GameObject obj)
    {
        // The clicked button's parent bundle supplies the list index, which is kept so the accept
        // answer knows which entry to remove.
        mLastSelectSupportIndex = obj.GetComponentInParent<UIGuildHelpRequestBundleData>().Index;

        CGAcceptHelpLandProduceReqPacket packet = new CGAcceptHelpLandProduceReqPacket();
        packet.TargetPcId = HelpRequestList[mLastSelectSupportIndex].Id;

        GGameServer.Instance.Send(packet, HandlePacket);

        // The supported notice is queued as soon as the request is sent, before the server
        // answers.
        SystemMessageData systemMessage = new SystemMessageData(M2Util.OutputStringFormat(M2StrID.GUILD_TEXT_SUPPORTED, HelpRequestList[mLastSelectSupportIndex].Name));
        NotifyMgr.Instance.AddNotifyData(systemMessage);
    }

    void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // One answer packet can carry several results, handled in order by packet id, and ids
        // other than these two are ignored.
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < packet.ResultList.Count; i++)
        {
            var ansPacket = packet.ResultList[i];
            switch ((CGPacketId)ansPacket.PacketId)
            {
                case CGPacketId.GC_GetHelpLandListAnsPacketId:
                    GetHelpLandListAnsPacket(ansPacket);
                    break;
                case CGPacketId.GC_AcceptHelpLandProduceAnsPacketId:
                    AcceptHelpLandProduceAnsPacketHandler(ansPacket);
                    break;
            }
        }
    }

    void GetHelpLandListAnsPacket(SytaVia.PacketBase recvedPacket)
    {
        GCGetHelpLandListAnsPacket packet = recvedPacket as GCGetHelpLandListAnsPacket;

        // Only a successful answer re-reads the player's list and redraws from the top, so a
        // failure leaves the view unchanged.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            HelpRequestList = Player.Instance.HelpGuildRequestList;
            UpdateHelpUI(true);
        }
    }

    private void AcceptHelpLandProduceAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        GCAcceptHelpLandProduceAnsPacket packet = recvedPacket as GCAcceptHelpLandProduceAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The bounds check keeps RemoveAt from throwing if the list was replaced or shortened
            // since the click, and the index is cleared in both cases.
            if (mLastSelectSupportIndex > -1 && HelpRequestList.Count > mLastSelectSupportIndex)
            {
                HelpRequestList.RemoveAt(mLastSelectSupportIndex);
            }
            mLastSelectSupportIndex = -1;
            UpdateHelpUI(false);
        }
    }
}
