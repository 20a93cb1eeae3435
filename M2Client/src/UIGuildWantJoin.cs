/*
 * Lists the guild's pending join requests and sends accept or refuse decisions. Initialize takes
 * the request list from Player.Instance and asks the server for a fresh one through TimeChecker.
 * Answers return through HandlePacket, which either redraws the list or removes the decided row.
 * mLastSelectWantJoinIndex links a click to its later decision answer.
 */
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using SimplePcData = M2Client.SimplePcData;

public class UIGuildWantJoin : MonoBehaviour
{
    public GameObject NoWantJoin;
    public UIRecyclingContent WantJoinRecyclingContent;

    public List<SimplePcData> WantJoinList = new List<SimplePcData>();

    /// <summary>
    /// -1 means no decision is waiting. It is set on each accept or refuse click and reset once a
    /// successful decision answer is handled.
    /// </summary>
    private int mLastSelectWantJoinIndex = -1;

    public void Initialize()
    {
        WantJoinList = Player.Instance.GuildWantJoinList;

        CGGuildJoinRequestListReqPacket packet = new CGGuildJoinRequestListReqPacket();
        // When SafeProcess returns false, the list is redrawn at once from current data; otherwise
        // the redraw waits for the list answer.
        bool isTimeCheck = TimeChecker.Instance.SafeProcess(TimeCheckType.REQUEST_GUILD_WANTJOIN_LIST, packet, HandlePacket);
        if (isTimeCheck == false)
        {
            UpdateWantJoinUI(true);
        }
        WantJoinRecyclingContent.SortAlphabetically();
    }

    /// <summary>
    /// With resetPosition true, the content is reset through SortAlphabetically. With false, the
    /// new count goes to GUIHelper.AdjustScrollView; that path is used after a single row is
    /// removed. NoWantJoin shows only for an empty list.
    /// </summary>
    private void UpdateWantJoinUI(bool resetPosition)
    {
        if (resetPosition)
        {
            WantJoinRecyclingContent.SortAlphabetically();
        }
        else
        {
            GUIHelper.AdjustScrollView(WantJoinRecyclingContent, WantJoinList.Count);
        }
        NoWantJoin.SetActive(WantJoinList.Count == 0);
    }

    public void OnClickAccept(GameObject obj)
    {
        // The index comes from the bundle data above the clicked button, which
        // UIGuildWantJoinBundle sets to the row's list index.
        mLastSelectWantJoinIndex = obj.GetComponentInParent<UIGuildWantJoinBundleData>().Index;

        CGGuildJoinDecisionReqPacket packet = new CGGuildJoinDecisionReqPacket();
        packet.RequestPcId = WantJoinList[mLastSelectWantJoinIndex].Id;
        packet.Accept = true;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    public void OnClickRefuse(GameObject obj)
    {
        mLastSelectWantJoinIndex = obj.GetComponentInParent<UIGuildWantJoinBundleData>().Index;

        CGGuildJoinDecisionReqPacket packet = new CGGuildJoinDecisionReqPacket();
        packet.RequestPcId = WantJoinList[mLastSelectWantJoinIndex].Id;
        packet.Accept = false;
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    #region --- 길드 서버 패킷

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            PacketBase packetBase = ansPacket.ResultList[i];
            switch (packetBase.PacketId)
            {
                case (int)CGPacketId.GC_GuildJoinRequestListAnsPacketId:
                    GuildJoinRequestListAnsPacketHandler(packetBase);
                    break;

                case (int)CGPacketId.GC_GuildJoinDecisionAnsPacketId:
                    GuildJoinDecisionAnsPacketHandler(packetBase);
                    break;
            }
        }
    }

    #region --- 가입 신청

    private void GuildJoinRequestListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildJoinRequestListAnsPacket ansPacket = recvedPacket as GCGuildJoinRequestListAnsPacket;
        if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            WantJoinList = Player.Instance.GuildWantJoinList;

            UpdateWantJoinUI(true);
        }
    }

    private void GuildJoinDecisionAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildJoinDecisionAnsPacket ansPacket = recvedPacket as GCGuildJoinDecisionAnsPacket;
        if (ansPacket.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The row is removed only while the stored index still fits the list. Example: with
            // three entries, index 2 is removed and index 3 is skipped. A failed answer leaves
            // both the index and the list as they were.
            if (mLastSelectWantJoinIndex > -1 && WantJoinList.Count > mLastSelectWantJoinIndex)
            {
                WantJoinList.RemoveAt(mLastSelectWantJoinIndex);
            }
            mLastSelectWantJoinIndex = -1;

            UpdateWantJoinUI(false);
        }
    }

    #endregion

    #endregion
}
