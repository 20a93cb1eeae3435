/// <summary>
/// Fills the shared name-change page for the player character's name: the labels use the
/// character-name strings and the current name comes from Player.Instance.Name.
/// </summary>
public class PageChangeInfoPcNameController : BasePageChangeInfoController
{
    protected override void UpdateTextInfo()
    {
        mPageChangeInfo.UpdateTitleLabelInfo(M2Util.OutputString(M2StrID.PAGE_CHANGEINFO_PCNAME_TITLE, StringType.UI));
        mPageChangeInfo.CurrentNameInfo.text = M2Util.OutputString(M2StrID.PAGE_CHANGEINFO_CURRENT_PCNAME, StringType.UI);
        mPageChangeInfo.NewNameInfo.text = M2Util.OutputString(M2StrID.PAGE_CHANGEINFO_NEW_PCNAME, StringType.UI);
    }

    protected override string GetCurrentName()
    {
        return Player.Instance.Name;
    }

    protected override void UpdateName()
    {
        // Runs after a successful change-name item use; confirming the dialog refreshes the top
        // bar with the player's data and then closes the change page.
        SystemDialogData.Create(M2StrID.PAGE_CHANGEINFO_SUCCESS_PCNAME, DialogButtonType.ONE_BUTTON)
                            .SetPositiveListener((obj) =>
                            {
                                M2.UI.UpdateTopBarUserInfo(Player.Instance);
                                M2.UI.PopAdditivePage(UIPageKind.Page_ChangeInfo);
                            })
                            .Show(false);
    }

    protected override void UpdateNewNameStateInfo()
    {
        mPageChangeInfo.NewNameState.text = M2Util.OutputString(M2StrID.PAGE_CHANGEINFO_NAME_INFO, StringType.UI);
    }
}
