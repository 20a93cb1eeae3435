/*
 * Shows the guild-war participation table and switches between this week's and last week's counts.
 * Initialize splits the member list into the local player's entry (MyData) and everyone else
 * (MemberList). UpdateSeasonType refreshes the season label and the player's own row, sorts
 * MemberList and asks the recycling content to redraw. Clicking the season toggle flips LastWeek
 * and repeats that refresh.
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

public class UIGuildGuildWar : MonoBehaviour
{
    public UIGuildGuildWarCompetitionBundleData MyGuildWarCompetitionBundleData;

    public UIRecyclingContent MemberRecyclingContent;

    public UILabel SeasonTypeLabel;
    public UIEventListener SeasonTypeListener;

    [NonSerialized]
    public bool LastWeek = false;

    [NonSerialized]
    public GuildMemberInfo MyData;
    [NonSerialized]
    public List<GuildMemberInfo> MemberList = new List<GuildMemberInfo>();

    private void Awake()
    {
        SeasonTypeListener.onClick = OnClickSeasonType;
    }

    public void Initialize(List<GuildMemberInfo> memberList)
    {
        // Each Initialize starts on the current week.
        LastWeek = false;

        // Clearing first keeps a repeated Initialize from duplicating members.
        MemberList.Clear();
        for (int i = 0; i < memberList.Count; i++)
        {
            if(memberList[i].Id != Player.Instance.PcDbId)
            {
                MemberList.Add(memberList[i]);
            }
            else
            {
                MyData = memberList[i];
            }
        }

        UpdateSeasonType();
    }

    public void UpdateSeasonType()
    {

        SeasonTypeLabel.text = M2Util.OutputString(LastWeek ? M2StrID.UIGUILD_TEXT_3439 : M2StrID.UIGUILD_TEXT_3440);

        MyGuildWarCompetitionBundleData.SetData(MyData, LastWeek);
        SortMemberList();
        MemberRecyclingContent.SortAlphabetically();
    }

    private void SortMemberList()
    {
        // Members sort by join plus play count, highest first, so a member with 2 joins and 3
        // plays (5) comes before one with 4. Equal totals compare as 0, and List.Sort is not
        // stable, so their relative order can change.
        MemberList.Sort((GuildMemberInfo x, GuildMemberInfo y) =>
        {
            int myCount = LastWeek ? x.GuildWarJoinCountLastWeek + x.GuildWarPlayCountLastWeek : x.GuildWarJoinCount + x.GuildWarPlayCount;
            int otherCount = LastWeek ? y.GuildWarJoinCountLastWeek + y.GuildWarPlayCountLastWeek : y.GuildWarJoinCount + y.GuildWarPlayCount;

            if (myCount > otherCount)
            {
                return -1;
            }
            else if (myCount < otherCount)
            {
                return 1;
            }

            return 0;
        });
    }

    public void OnClickSeasonType(GameObject obj)
    {
        LastWeek = !LastWeek;
        UpdateSeasonType();
    }
}
