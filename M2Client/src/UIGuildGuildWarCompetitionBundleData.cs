/*
 * Writes one member's guild-war join and play counts into labels, taking this week's or last
 * week's values according to lastWeek, and marks the row belonging to the local player.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class UIGuildGuildWarCompetitionBundleData : MonoBehaviour
{
    public UIUserInfo UserInfo;
    public UILabel JoinCount;
    public UILabel PlayCount;

    public UILabel MyData;

    public void SetData(GuildMemberInfo data, bool lastWeek)
    {
        // A null member, such as an unset UIGuildGuildWar.MyData, hides the user info and shows
        // zero counts, and the MyData marker keeps its previous state.
        if (data == null)
        {
            UserInfo.gameObject.SetActive(false);
            JoinCount.text = "0";
            PlayCount.text = "0";
        }
        else
        {
            UserInfo.gameObject.SetActive(true);
            UserInfo.SetSimpleGuildData(data, false);


            if (lastWeek)
            {
                JoinCount.text = data.GuildWarJoinCountLastWeek.ToString();
                PlayCount.text = data.GuildWarPlayCountLastWeek.ToString();
            }
            else
            {
                JoinCount.text = data.GuildWarJoinCount.ToString();
                PlayCount.text = data.GuildWarPlayCount.ToString();
            }

            MyData.SafeSetActive(data.Id == Player.Instance.PcDbId);
        }
    }
}
