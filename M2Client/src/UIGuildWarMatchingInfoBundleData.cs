/*
 * Fills one matching row with two guilds side by side. The pair's Key goes into slot 0 of each
 * view array and its Value into slot 1, so every array needs at least two entries. Each info
 * button opens the guild page for its own guild once the guild info content is open.
 */
using SytaVia;
using System.Collections.Generic;
using UnityEngine;

public class UIGuildWarMatchingInfoBundleData : MonoBehaviour
{
    public UIGuildEmblem[] GuildEmblems;
    public UILabel[] RankLabels;
    public UILabel[] GuildNames;
    public UIPoint[] Points;
    public UIEventListener[] InfoButtons;

    public void SetData(KeyValuePair<GuildWarInfoData, GuildWarInfoData> data)
    {
        GuildWarInfoData guild1Data = data.Key;
        GuildEmblems[0].SetData(new M2Client.GuildEmblem(guild1Data.Emblem));
        // A rank of 1 or more is shown as a placing; 0 or below shows the outside-rank text.
        RankLabels[0].text = guild1Data.Rank >= 1 ? M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, new object[] { guild1Data.Rank }) : M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE, StringType.UI);
        GuildNames[0].text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, new object[] { guild1Data.GuildName });
        // Negative war points display as 0; for example, -15 shows 0.
        Points[0].SetPointValue(TexturePointType.GUILD_WAR, Mathf.Max(guild1Data.GuildWarPoint, 0));
        // Assigning onClick replaces any handler left from a previous row, and the lambda captures
        // this guild's data. Nothing happens unless the lock dialog check returns OPEN. The
        // player's own guild opens with the player's id, name and position; any other guild opens
        // with PageData(true, id).
        InfoButtons[0].onClick = (GameObject obj) =>
        {
            if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GuildInfo) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
            {
                return;
            }

            if (guild1Data.GuildId == Player.Instance.GuildId)
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(Player.Instance.GuildId, Player.Instance.GuildName, Player.Instance.GuildPosition));
            }
            else
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(true, guild1Data.GuildId));
            }
        };

        // Same steps as slot 0, applied to the second guild.
        GuildWarInfoData guild2Data = data.Value;
        GuildEmblems[1].SetData(new M2Client.GuildEmblem(guild2Data.Emblem));
        RankLabels[1].text = guild2Data.Rank >= 1 ? M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_RANKPLACING, new object[] { guild2Data.Rank }) : M2Util.OutputString(M2StrID.COMMON_TEXT_RANK_OUTSIDE, StringType.UI);
        GuildNames[1].text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, new object[] { guild2Data.GuildName });
        Points[1].SetPointValue(TexturePointType.GUILD_WAR, Mathf.Max(guild2Data.GuildWarPoint, 0));
        InfoButtons[1].onClick = (GameObject obj) =>
        {
            if (GContentLockHelper.ShowContentsLockDialog_StageName(ContentsLock.GuildInfo) != GContentLockHelper.CONTENTS_LOCK_STATE.OPEN)
            {
                return;
            }

            if (guild2Data.GuildId == Player.Instance.GuildId)
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(Player.Instance.GuildId, Player.Instance.GuildName, Player.Instance.GuildPosition));
            }
            else
            {
                M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(true, guild2Data.GuildId));
            }

        };
    }
}
