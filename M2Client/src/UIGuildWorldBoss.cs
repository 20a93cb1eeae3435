/*
 * Builds a guild world boss damage ranking. It copies the member list, sorts it by total world
 * boss damage, pairs each member with a 1-based rank in MemberList, and then refreshes the
 * recycling content that draws the rows. For players above the MEMBER guild position, the player's
 * own entry also fills MyWorldBossRankData.
 */
using System.Collections.Generic;
using M2Client;
using UnityEngine;


public class UIGuildWorldBoss : MonoBehaviour
{
    public UIGuildWorldBossBundleData MyWorldBossRankData;
    public UIRecyclingContent RecyclingContent;
    public List<GuildMemberInfo, int> MemberList = new List<GuildMemberInfo, int>();


    public void Initialize(List<GuildMemberInfo> list)
    {
        // Sorting a copy leaves the caller's list order untouched.
        List<GuildMemberInfo> sortList = new List<GuildMemberInfo>(list);
        sortList.Sort(GetWorldBossDamageSort());

        MemberList.Clear();

        for (int i = 0; i < sortList.Count; ++i)
        {
            MemberList.Add(sortList[i], i + 1);

            if (Player.Instance.GuildPosition > SytaVia.GuildPosition.MEMBER)
            {
                if (Player.Instance.GuildId == sortList[i].GuildId && Player.Instance.PcDbId == sortList[i].Id)
                {
                    MyWorldBossRankData.SetData(MemberList[i]);
                }
            }
        }

        RecyclingContent.SortAlphabetically();
    }

    private static System.Comparison<GuildMemberInfo> damageComparison = null;
    public System.Comparison<GuildMemberInfo> GetWorldBossDamageSort()
    {
        if (null == damageComparison)
        {
            damageComparison = delegate (GuildMemberInfo x, GuildMemberInfo y)
            {
                // Sorts in descending order: x=100 and y=200 gives 1, so x goes after y, and equal
                // damage gives 0.
                return x.TotalWorldBossDamage <= y.TotalWorldBossDamage ? x.TotalWorldBossDamage < y.TotalWorldBossDamage ? 1 : 0 : -1;
            };
        }
        return damageComparison;
    }
}
