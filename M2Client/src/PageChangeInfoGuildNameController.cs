/// <summary>
/// Fills the shared name-change page for guild names: the labels use the guild strings and the
/// current name comes from Player.Instance.GuildName. A successful rename opens a one-button dialog
/// whose confirm refreshes the top bar user info.
/// </summary>
public class PageChangeInfoGuildNameController : BasePageChangeInfoController
{
    protected override void UpdateTextInfo()
    {
        mPageChangeInfo.UpdateTitleLabelInfo(M2Util.OutputString(M2StrID.PAGE_CHANGEINFO_GUILDNAME_TITLE, StringType.UI));
        mPageChangeInfo.CurrentNameInfo.text = M2Util.OutputString(M2StrID.PAGE_CHANGEINFO_CURRENT_GUILDNAME, StringType.UI);
        mPageChangeInfo.NewNameInfo.text = M2Util.OutputString(M2StrID.PAGE_CHANGEINFO_NEW_GUILDNAME, StringType.UI);
    }

    protected override string GetCurrentName()
    {
        return Player.Instance.GuildName;
    }

    protected override void UpdateName()
    {
        // Unlike the character-name variant, confirming this dialog leaves the change page open.
        SystemDialogData.Create(M2StrID.PAGE_CHANGEINFO_SUCCESS_GUILDNAME, DialogButtonType.ONE_BUTTON)
                                        .SetPositiveListener((obj) =>
                                        {
                                            M2.UI.UpdateTopBarUserInfo(Player.Instance);
                                        })
                                        .Show(false);
    }

    protected override void UpdateNewNameStateInfo()
    {
        mPageChangeInfo.NewNameState.text = M2Util.OutputString(M2StrID.PAGE_CHANGEINFO_GUILDNAME_INFO, StringType.UI);
    }
}
