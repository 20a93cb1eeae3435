/*
 * Holds the widgets of one guild search row and fills them from a GuildInfo. The player's guild
 * position decides which of Join, Cancel and the own-guild marker are shown. It also stores the
 * row's list index, list kind and guild id for the click handlers in UIGuildSearch.
 */
using UnityEngine;
using SytaVia;
using M2Client;
using M2;
using GuildInfo = M2Client.GuildInfo;

/// <summary>
/// 길드 탐색 Bundle Data 스크립트
/// </summary>
public class UIGuildSearchBundleData : MonoBehaviour
{
    public GameObject Loading;
    public UIGuildInfoMini InfoRoot;
    public UIPoint GuildCombatPoint;
    public UILabel GuildMemberCountLabel;
    public UILabel MyGuild;
    public UIEventListener InfoListener;
    public UIEventListener JoinListener;
    public UIEventListener JoinCancelListener;

    /// <summary>
    /// Position in the list that RecommendGuild names; UIGuildSearchBundle sets it for each row.
    /// </summary>
    [System.NonSerialized]
    public int Index;
    [System.NonSerialized]
    public bool RecommendGuild;
    /// <summary>
    /// Set by SetData and read by UIGuildSearch.OnClickJoinWaitInfo.
    /// </summary>
    [System.NonSerialized]
    public M2Int64 GuildId;

    /// <summary>
    /// With no guild, Join is shown and is enabled only while the guild has a free slot: 29/30 is
    /// enabled, 30/30 is disabled. When existJoinReq is true, Cancel is shown instead. A leader or
    /// ANIKI sees neither button, only the own-guild marker on their own guild. Other positions
    /// leave the buttons as they are. UIGuildSearchBundle passes no existJoinReq, so the Join
    /// branch is taken there.
    /// </summary>
    public void SetSearchData(GuildInfo data, bool existJoinReq = false)
    {
        switch(Player.Instance.GuildPosition)
        {
            case GuildPosition.NONE:
                if (!existJoinReq)
                {
                    JoinListener.gameObject.SetActive(true);
                    JoinCancelListener.gameObject.SetActive(false);
                    // The current count is cast to short before it is compared with the maximum.
                    GUIHelper.UpdateButtonEnable(JoinListener, ((short)data.CurrentMemberCount < data.MaxMemberCount));
                    MyGuild.SafeSetActive(false);
                }
                else
                {
                    JoinListener.gameObject.SetActive(false);
                    JoinCancelListener.gameObject.SetActive(true);
                    GUIHelper.UpdateButtonEnable(JoinListener, false);
                    MyGuild.SafeSetActive(false);
                }
                break;
            case GuildPosition.ANIKI:
            case GuildPosition.LEADER:
                JoinListener.gameObject.SetActive(false);
                JoinCancelListener.gameObject.SetActive(false);
                MyGuild.SafeSetActive(Player.Instance.GuildId == data.GuildId ? true : false);
                break;
        }
        SetData(data);
    }

    public void SetActiveLoading(bool active)
    {
        // The guild info and the loading indicator are never shown together.
        InfoRoot.SafeSetActive(!active);
        Loading.SetActive(active);
    }

    public void SetData(GuildInfo data)
    {
        GuildId = data.GuildId;

        GuildCombatPoint.SetPointValue(TexturePointType.GUILD_COMBATPOWER, data.GuildTotalCombatPower, false);
        GuildMemberCountLabel.text = M2Util.OutputStringFormat(M2StrID.GUILD_MEMBER_COUNT, data.CurrentMemberCount, data.MaxMemberCount);
        InfoRoot.SetData(data);

        // Info is hidden on the player's own guild while the player belongs to a guild.
        if (Player.Instance.GuildPosition != GuildPosition.NONE && Player.Instance.GuildId == data.GuildId)
        {
            InfoListener.gameObject.SetActive(false);
        }
        else
        {
            InfoListener.gameObject.SetActive(true);
        }
    }
}
