/*
 * Fills one recycled row of the guild-war table from UIGuildGuildWar.MemberList at the given
 * index, using that view's LastWeek flag. A row whose index is out of range is hidden.
 */
using System;
using SytaVia;
using M2Network;
using M2Share;
using M2Share.Packet.CGPacket;
using UnityEngine;

public class UIGuildGuildWarCompetitionBundle : UIRecyclingUpdater
{
    public UIGuildGuildWarCompetitionBundleData BundleData;
    public UIGuildGuildWar GuildGuildWar;

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= GuildGuildWar.MemberList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            BundleData.SetData(GuildGuildWar.MemberList[index], GuildGuildWar.LastWeek);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
