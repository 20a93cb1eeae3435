/*
 * Shows the list of guilds the player has asked to join and is still waiting on. Initialize sends
 * a join-wanted request. Its answer, routed through HandlePacket, rebuilds AccpetWaitList and
 * redraws the count label and the empty marker through UpdateAcceptWaitUI. Row buttons, wired by
 * UIGuildAcceptWaitBundle, call OnClickInfo and OnClickJoinCancel. Their answers either pass the
 * fetched guild and its members to OnDelegate or drop the cancelled guild from the list. A refusal
 * notice, registered in Awake, empties the whole list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using GuildInfo = M2Client.GuildInfo;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildAcceptWait : MonoBehaviour
{
    /// <summary>
    /// Signature of the callback that gets a guild's details and its member list once an info
    /// request is answered.
    /// </summary>
    public delegate void GuildInfoDelegate(GuildInfo guildInfo, List<GuildMemberInfo> memberList);

    #region 변수

    public UIRecyclingContent AccpetWaitRecyclingContent;
    public GameObject NoTopViewGuild;
    public UILabel GuildAcceptWaitCountLabel;
    /// <summary>
    /// Invoked from GuildGetInfoAnsPacketHandler with the fetched guild, so it has to be assigned
    /// before any row's info button is clicked.
    /// </summary>
    public GuildInfoDelegate OnDelegate;
    /// <summary>
    /// Rows read this list by index, so the row bounds in UIGuildAcceptWaitBundle follow its Count;
    /// each successful join-wanted answer rebuilds it from scratch.
    /// </summary>
    public List<GuildInfo> AccpetWaitList = new List<GuildInfo>();

    #endregion

    #region Mono

    private void Awake()
    {
        // The refusal notice arrives without a request, so it needs its own handler; HandlePacket
        // only sees answers to requests sent from this class.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildJoinRefusedNotifyPacketId, GuildJoinRefusedNotifyPacketHanlder);
    }

    #endregion

    #region 콜백함수

    public void Initialize()
    {
        //데이터 초기화
        NoTopViewGuild.gameObject.SetActive(false);
        // The label stays blank and the empty marker stays hidden until the list answer arrives,
        // so no empty state shows before data.
        GuildAcceptWaitCountLabel.text = string.Empty;

        //길드 가입 대기 리스트 요청
        CGGuildWantJoinReqPacket PAcket = new CGGuildWantJoinReqPacket();
        // The answer arrives later through HandlePacket; AccpetWaitList keeps its previous
        // contents until then.
        GGameServer.Instance.Send(PAcket, HandlePacket, null, null);
    }

    public void UpdateAcceptWaitUI(bool resetPosition)
    {
        // True rebuilds the row layout through SortAlphabetically after a fresh or changed list.
        // False keeps the scroll position and only fits the view to the new count, which the
        // refusal notice uses.
        if (resetPosition)
            AccpetWaitRecyclingContent.SortAlphabetically();

        else
            GUIHelper.AdjustScrollView(AccpetWaitRecyclingContent, AccpetWaitList.Count);

        // The empty marker shows only when the list holds no guilds, for example after the last
        // one is cancelled.
        NoTopViewGuild.gameObject.SetActive(AccpetWaitList.Count == 0);
        GuildAcceptWaitCountLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_ACCEPT_WAIT_COUNT_LABEL, AccpetWaitList.Count);
    }

    public void OnClickInfo(GameObject obj)
    {
        UIGuildSearchBundleData bundleData = obj.GetComponentInParent<UIGuildSearchBundleData>();
        // UIGuildAcceptWaitBundle stores the row's list position in Index, so this picks the guild
        // whose id is requested.
        int index = bundleData.Index;
        CGGuildGetInfoReqPacket req = new CGGuildGetInfoReqPacket();
        req.GuildId = AccpetWaitList[index].GuildId;
        GGameServer.Instance.Send(req, HandlePacket, null, null);
    }

    public void OnClickJoinCancel(GameObject obj)
    {
        UIGuildSearchBundleData bundleData = obj.GetComponentInParent<UIGuildSearchBundleData>();
        CGGuildJoinCancelReqPacket PAcket = new CGGuildJoinCancelReqPacket();
        // Cancel sends the guild id kept on the row, and the answer's GuildId is matched back
        // against the list.
        PAcket.GuildId = bundleData.GuildId;
        GGameServer.Instance.Send(PAcket, HandlePacket, null, null);
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // One answer can carry several results; each is dispatched by its id, and unlisted ids are
        // ignored.
        GCRequestAnsPacket hipPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < hipPacket.ResultList.Count; i++)
        {
            PacketBase packet = hipPacket.ResultList[i];
            switch ((CGPacketId)packet.PacketId)
            {
                case CGPacketId.GC_GuildWantJoinAnsPacketId:
                    GuildWantJoinAnsPacketHandler(packet);
                    break;
                case CGPacketId.GC_GuildJoinCancelAnsPacketId:
                    GuildJoinCancelAnsPacketHandler(packet);
                    break;
                case CGPacketId.GC_GuildGetInfoAnsPacketId:
                    GuildGetInfoAnsPacketHandler(packet);
                    break;
            }
        }
    }

    private void GuildWantJoinAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildWantJoinAnsPacket ansPacket = recvedPacket as GCGuildWantJoinAnsPacket;
        // On any error code the list and the UI stay as they were.
        if ((int)ansPacket.ErrorCode == (int)ContentsErrorCode.NOERROR)
        {
            // The list is cleared before the refill, so a null guild list from the server leaves
            // it empty and shows the empty marker.
            AccpetWaitList.Clear();
            if (ansPacket.JoinReqGuildList != null)
            {
                for (int i = 0; i < ansPacket.JoinReqGuildList.Count; i++)
                    AccpetWaitList.Add(new GuildInfo(ansPacket.JoinReqGuildList[i]));
            }
            UpdateAcceptWaitUI(true);
        }
    }

    private void GuildJoinCancelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildJoinCancelAnsPacket packet = recvedPacket as GCGuildJoinCancelAnsPacket;
        if ((int)packet.ErrorCode == (int)ContentsErrorCode.NOERROR)
        {
            // Matched by the answer's id. If the guild is already gone, for example after a
            // refusal cleared the list, nothing is removed but the UI still refreshes.
            var accpetWait = AccpetWaitList.Find(guild => guild.GuildId == packet.GuildId);
            if (accpetWait != null)
                AccpetWaitList.Remove(accpetWait);

            UpdateAcceptWaitUI(true);
        }
    }

    private void GuildGetInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildGetInfoAnsPacket ansPacket = recvedPacket as GCGuildGetInfoAnsPacket;
        if ((int)ansPacket.ErrorCode == (int)ContentsErrorCode.NOERROR)
        {
            GuildInfo guildInfo = new GuildInfo(ansPacket.Info);
            // Rank, introduction, notice and skill value come only in this answer and are layered
            // onto the base guild info.
            guildInfo.SetGuildInfoServerData(ansPacket.Rank, ansPacket.GuildIntro, ansPacket.GuildNotice, ansPacket.SkillValue);
            List<GuildMemberInfo> guildMemberInfo = new List<GuildMemberInfo>();
            if (ansPacket.MemberList != null)
            {
                for (int i = 0; i < ansPacket.MemberList.Count; i++)
                    guildMemberInfo.Add(new GuildMemberInfo(ansPacket.MemberList[i]));
            }
            OnDelegate(guildInfo, guildMemberInfo);
        }
    }

    /// <summary>
    /// Any refusal empties the entire list, whichever guild refused. It passes false so the scroll
    /// position is kept.
    /// </summary>
    public void GuildJoinRefusedNotifyPacketHanlder(PacketBase recvedPacket)
    {
        AccpetWaitList.Clear();
        UpdateAcceptWaitUI(false);
    }
    #endregion
}
