/*
 * Fills one guild battlefield ranking row with rank, emblem, faction, name and points. Unless the
 * content is hidden, it sets the info button to open the guild page for other guilds.
 */
using M2;
public class UIBattleFieldRankBundleData : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject MyRankBackground;
    public UILabel Rank;
    public UIGuildEmblem Emblem;
    public UIFactionEmblem Faction;
    public UILabel GuildName;
    public UIPoint Point;
    public UIEventListener InfoListener;

    public void SetData(M2Client.GuildBattleFieldRankData data)
    {
        GUIHelper.UpdateLabelByRank(Rank, (int)data.Rank, true);
        Emblem.SetData(data.Emblem);
        Faction.SetFactionEmblem(data.Faction);
        GuildName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_GUILD_NAME, data.GuildName);
        Point.SetPointValue(TexturePointType.BATTLEFIELD, data.Point, false, false, false);

        // When the lock state is HIDE, the info button is hidden and the method returns before the
        // background and click setup, so those keep their previous state.
        bool isLock = GContentLockHelper.GetContentsLockType(SytaVia.ContentsLock.GUILD_BATTLE_FIELD) == GContentLockHelper.CONTENTS_LOCK_STATE.HIDE;
        InfoListener.SafeSetActive(!isLock);
        if (isLock)
        {
            return;
        }

        // The player's own guild gets the highlight background and a disabled info button.
        if (data.GuildId == Player.Instance.GuildId)
        {
            MyRankBackground.SetActive(true);
            GUIHelper.UpdateButtonEnable(InfoListener, false, true);
        }
        else
        {
            MyRankBackground.SetActive(false);
            GUIHelper.UpdateButtonEnable(InfoListener, true, true);
            InfoListener.onClick = (obj) =>
            {
                // The lock is checked again when the button is clicked; any state but UNLOCK stops
                // before the guild page opens.
                if (GContentLockHelper.ShowContentsLockDialog_StageName(SytaVia.ContentsLock.GUILD_BATTLE_FIELD, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
                {
                    return;
                }

                // Each SetData call replaces onClick, so the handler opens the guild from the data
                // this row was last given.
                M2.UI.PushAdditivePage(UIPageKind.Page_Guild, new PageGuild.PageData(true, (M2Int64)data.GuildId));
            };
        }
    }
}
