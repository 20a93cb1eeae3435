/*
 * Fills one ranking row from a member and rank pair: name data, damage and entry count as
 * formatted numbers, and a rank label. The row is drawn as the player's own, using MyRank and
 * BackgroundMine, only when the player's guild position is above MEMBER and both the guild id and
 * the database id match.
 */
using System.Collections.Generic;
using M2Client;
using UnityEngine;

public class UIGuildWorldBossBundleData : MonoBehaviour
{
    public GameObject BackgroundMine;

    public UIUserInfo UserInfo;
    public UILabel WorldBossDamage;
    public UILabel WorldBossJoinCount;

    public GameObject MyRankRoot;
    public UILabel MyRank;
    public UILabel Rank;


    public void SetData(KeyValuePair<GuildMemberInfo, int> memberData)
    {
        // A pair with no member leaves the row's labels as they were.
        if (memberData.Key == null)
        {
            return;
        }

        UserInfo.SetSimpleGuildData(memberData.Key);
        // Negative values are shown as 0.
        WorldBossDamage.text = GUIHelper.GetLabelByNumberFormat(Mathf.Max(0, (float)memberData.Key.TotalWorldBossDamage));
        WorldBossJoinCount.text = GUIHelper.GetLabelByNumberFormat(Mathf.Max(0, memberData.Key.WorldBossEnterCount));

        if (Player.Instance.GuildPosition > SytaVia.GuildPosition.MEMBER)
        {
            if (Player.Instance.GuildId == memberData.Key.GuildId && Player.Instance.PcDbId == memberData.Key.Id)
            {
                MyRankRoot.SetActive(true);
                // Rank is emptied so that only MyRank shows a number on the player's own row.
                Rank.text = string.Empty;
                GUIHelper.UpdateLabelByMyRank(MyRank, memberData.Value);
                BackgroundMine.SetActive(true);
            }
            else
            {
                MyRankRoot.SetActive(false);
                GUIHelper.UpdateLabelByRank(Rank, memberData.Value);
                BackgroundMine.SetActive(false);
            }
        }
        else
        {
            MyRankRoot.SetActive(false);
            GUIHelper.UpdateLabelByRank(Rank, memberData.Value);
            BackgroundMine.SetActive(false);
        }
    }
}
