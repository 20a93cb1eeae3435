/*
 * Shows guild members ranked by battlefield points, the player's own row and the guild's
 * battlefield point value. Initialize sorts the given member list in place and fills the own-rank
 * row. It then rebuilds the recycled rows, which UIGuildBattleFieldBundle reads from MemberList,
 * and asks the server for the guild's battlefield rank. The answer to that request sets the point
 * display.
 */
using System.Collections.Generic;
using UnityEngine;
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using GuildBattleFieldRankData = SytaVia.GuildBattleFieldRankData;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildBattleField : MonoBehaviour
{
    #region 변수

    public UIGuildBattleFieldRankBundleData MyBattleFieldRankBundleData;
    public UIRecyclingContent MemberRecyclingContent;
    public UIPoint BattleFieldPoint;
    /// <summary>
    /// Assigned in Initialize and not serialized; row indexes point into it.
    /// </summary>
    [System.NonSerialized]
    public List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();

    #endregion

    #region 콜백함수

    public void Initialize(List<GuildMemberInfo> memberList)
    {
        // Reset to 0, so a previous guild's value isn't shown while the rank answer is pending.
        BattleFieldPoint.SetPointValue(TexturePointType.BATTLEFIELD, 0);
        // The caller's list object itself is stored and then sorted, so the caller sees the new
        // order too.
        MemberList = memberList;
        MemberList.Sort(Player.Instance.GetGuildMemberListComparison(GuildMemberSortType.BATTLEFIELD_POINT));
        // The own rank is taken after sorting, so it is the battlefield point rank; not found
        // gives the empty row with rank 0.
        var MyMemberTemp = memberList.FindIndex(x => x.Id == Player.Instance.PcDbId);
        if (MyMemberTemp > -1)
            MyBattleFieldRankBundleData.SetData(memberList[MyMemberTemp], MyMemberTemp + 1);

        else
            MyBattleFieldRankBundleData.SetData(null, 0);       

        // Rows are rebuilt after sorting, so each row's index matches its rank order.
        MemberRecyclingContent.SortAlphabetically();

        CGMyGuildRankReqPacket PAcket = new CGMyGuildRankReqPacket();
        PAcket.Type = GuildRankType.BATTLEFIELD_RANK;
        GGameServer.Instance.Send(PAcket, HandlePacket, null, null);
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket hipPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < hipPacket.ResultList.Count; i++)
        {
            PacketBase packet = hipPacket.ResultList[i];
            switch ((CGPacketId)packet.PacketId)
            {
                case CGPacketId.GC_MyGuildRankAnsPacketId:
                    MyGuildRankAnsPacketHandler(packet);
                    break;
            }
        }
    }

    private void MyGuildRankAnsPacketHandler(PacketBase recvedPacket)
    {
        GCMyGuildRankAnsPacket ansPacket = recvedPacket as GCMyGuildRankAnsPacket;
        GuildBattleFieldRankData rankData = ansPacket.MyGuildRankData as GuildBattleFieldRankData;
        // The as cast yields null for a missing entry or one of another rank type, and both show
        // 0.
        if (rankData == null)
            BattleFieldPoint.SetPointValue(TexturePointType.BATTLEFIELD, 0);

        else
            BattleFieldPoint.SetPointValue(TexturePointType.BATTLEFIELD, rankData.Point);
    }
    #endregion
}
