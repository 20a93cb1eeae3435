/*
 * Drives a page for changing a name, either the player character's name or the guild name, chosen
 * by the page data's ChangeType. SetPageData must run before SetListener and UpdateUI, because all
 * three read the stored page and its data. UpdateUI fills the labels through the abstract hooks,
 * and every edit of the input re-validates it and turns the change button on or off. A click
 * checks for an unchanged name, then validation, then restricted words. It then sends either an
 * item-use request or, after a confirm dialog, a guild rename request. HandlePacket routes the
 * server answers, and a success ends in the subclass's UpdateName.
 */
using UnityEngine;

public abstract class BasePageChangeInfoController : MonoBehaviour
{
    protected PageChangeInfo mPageChangeInfo;
    protected PageChangeInfo.PageData mPageData;

    public void SetPageData(PageChangeInfo pageChangeInfo, PageBaseData pageData)
    {
        mPageChangeInfo = pageChangeInfo;
        // The cast yields null when the data is not a PageChangeInfo.PageData, and later calls
        // read InputType, ChangeType and MailId from it.
        mPageData = pageData as PageChangeInfo.PageData;
    }

    public virtual void SetListener()
    {
        // Only the change button is wired here; edits of the input are hooked in UpdateUI.
        mPageChangeInfo.ChangeNameListener.onClick = OnClickChangeName;
    }

    void ResetUI()
    {
        // Clears both fields so text from an earlier showing of the page does not linger.
        mPageChangeInfo.NewNameInput.value = string.Empty;
        mPageChangeInfo.CurrentName.text = string.Empty;
    }

    public void UpdateUI()
    {
        ResetUI();

        UpdateTextInfo();

        // Applies the input type before the first validation below, so the field and
        // CheckInputString use the same input type.
        M2Util.SetInput(mPageChangeInfo.NewNameInput, mPageData.InputType);

        // Runs the check once on the just-cleared input, so the button state is set before the
        // player types anything.
        OnChangeName();
        mPageChangeInfo.NewNameInput.AddOnChangeAction(OnChangeName);

        mPageChangeInfo.CurrentName.text = GetCurrentName();

        UpdateNewNameStateInfo();
    }

    protected abstract void UpdateTextInfo();

    protected abstract string GetCurrentName();

    protected abstract void UpdateName();

    protected abstract void UpdateNewNameStateInfo();

    /// <summary>
    /// True only while the latest input passed CheckInputString; it decides whether the change
    /// button is enabled.
    /// </summary>
    private bool mUsableName = false;
    /// <summary>
    /// Called on every edit of the new-name input and once from UpdateUI; any error code other than
    /// SUCCESS marks the name unusable.
    /// </summary>
    void OnChangeName()
    {
        string testString = mPageChangeInfo.NewNameInput.value;
        SytaVia.ContentsErrorCode errorCode = M2Util.CheckInputString(testString, mPageData.InputType);
        if (errorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            mUsableName = true;
        }
        else
        {
            mUsableName = false;
        }

        UpdateNextButtonInName();
    }

    void UpdateNextButtonInName()
    {
        GUIHelper.UpdateButtonEnable(mPageChangeInfo.ChangeNameListener, mUsableName);
    }

    /// <summary>
    /// Re-checks on click rather than relying on mUsableName, in this order: same as the current
    /// name, then CheckInputString, then restricted words per ChangeType. Each failure shows a
    /// dialog and returns without sending anything.
    /// </summary>
    void OnClickChangeName(UnityEngine.GameObject obj)
    {
        string newName = mPageChangeInfo.NewNameInput.value;

        // The comparison is exact and case-sensitive, so a name that differs only in letter case
        // passes this check.
        if (newName == GetCurrentName())
        {
            SystemDialogData systemDialogData = new SystemDialogData(M2Util.OutputString(M2StrID.CHANGE_NAME_EQUAL, StringType.UI),
                                                                    DialogButtonType.ONE_BUTTON,
                                                                    DialogType.NORMAL,
                                                                    PriorityType.DIALOG_PRIORITY,
                                                                    null,
                                                                    null,
                                                                    NotifyType.SYSTEM_DIALOG);

            NotifyMgr.Instance.AddNotifyData(systemDialogData);
            return;
        }

        // An error code other than SUCCESS is shown through the system error dialog for that code.
        SytaVia.ContentsErrorCode errorCode = M2Util.CheckInputString(newName, mPageData.InputType);
        if (errorCode != SytaVia.ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(errorCode);
            return;
        }

        switch (mPageData.ChangeType)
        {
            case ChangeInfoType.PcName:
                // Character names are checked against the NAME restriction list; newName is passed
                // by ref, so the value sent afterwards is whatever this call leaves in it.
                if (M2Util.HasInputRestriction(InputRestrictionType.NAME, ref newName))
                {
                    SystemDialogData systemDialogData = new SystemDialogData(
                                                              M2Util.OutputStringFormat(M2StrID.ERROR_INPUT_CONTAIN_RESTRICTION_WORD, M2Util.OutputString(M2StrID.MENUBG_CLASSNAMELABEL, StringType.UI)),
                                                              DialogButtonType.ONE_BUTTON,
                                                              DialogType.NORMAL,
                                                              PriorityType.DIALOG_PRIORITY,
                                                              null,
                                                              null,
                                                              NotifyType.SYSTEM_DIALOG);

                    NotifyMgr.Instance.AddNotifyData(systemDialogData);
                    return;
                }

                // The rename is requested as use of a change-name item, with the new name in Arg0;
                // the answer comes back to HandlePacket.
                M2Share.Packet.CGPacket.CGUseItemReqPacket useItemReqPacket = new M2Share.Packet.CGPacket.CGUseItemReqPacket();
                //1씩증가하는 패킷Id이므로 유효한 범위안의 값이 들어가도록 가장 첫번째 사용 아이템의 테이블Id를 넣는다.
                int firstUseItemTableId = GItemHelper.GetFirstItemTableIdByCategory(SytaVia.ItemCategory.CHANGE_NAME);

                useItemReqPacket.Arg0 = newName;
                useItemReqPacket.ItemId = firstUseItemTableId;
                M2Network.GGameServer.Instance.Send(useItemReqPacket, HandlePacket, null, null);
                break;

            case ChangeInfoType.GuildName:
                // Guild names use the ALL restriction list instead of NAME.
                if (M2Util.HasInputRestriction(InputRestrictionType.ALL, ref newName))
                {
                    SystemDialogData systemDialogData = new SystemDialogData(
                                                                M2Util.OutputStringFormat(M2StrID.ERROR_INPUT_CONTAIN_RESTRICTION_WORD, M2Util.OutputString(M2StrID.GUILD_TITLEBAR_GRADATION_ONESIDE_LABEL, StringType.UI)),
                                                                DialogButtonType.ONE_BUTTON,
                                                                DialogType.NORMAL,
                                                                PriorityType.DIALOG_PRIORITY,
                                                                null,
                                                                null,
                                                                NotifyType.SYSTEM_DIALOG);
                    NotifyMgr.Instance.AddNotifyData(systemDialogData);
                    return;
                }

                // The guild rename is sent only when the player confirms the two-button dialog;
                // cancelling sends nothing.
                SystemDialogData.Create(M2StrID.PAGE_CHANGEINFO_DIALOG_INFO, DialogButtonType.TWO_BUTTON)
                                    .SetPositiveListener((obj2) =>
                                    {
                                        M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket sendPacket = new M2Share.Packet.CGPacket.CGGuildChangeNameReqPacket();

                                        // Sends the newName checked above, not the input as it
                                        // reads when the dialog is confirmed.
                                        sendPacket.Name = newName;

                                        M2Network.GGameServer.Instance.Send(sendPacket, HandlePacket, null, null);
                                    })
                                    .Show(false);
                break;
        }
    }

    /// <summary>
    /// Sends a mail read request with Delete set and the input's current value as ParamName. It
    /// runs from the confirm dialog in CheckNameAnsPacketHandler, so the value is read at the
    /// moment the player confirms.
    /// </summary>
    void SendReadMailPacket()
    {
        M2Share.Packet.CGPacket.CGReadMailReqPacket mailReadPacket = new M2Share.Packet.CGPacket.CGReadMailReqPacket();

        mailReadPacket.MailId = mPageData.MailId;
        mailReadPacket.Delete = true;
        mailReadPacket.ParamName = mPageChangeInfo.NewNameInput.value;

        M2Network.GGameServer.Instance.Send(mailReadPacket, HandlePacket, null, null);
    }

    /// <summary>
    /// Shared answer callback for every request this class sends. The answer holds a list of
    /// results, each dispatched by packet id. Ids other than the three below are ignored, and one
    /// answer can trigger more than one handler.
    /// </summary>
    protected void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRequestAnsPacket requestPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < requestPacket.ResultList.Count; i++)
        {
            SytaVia.PacketBase communicationPacket = requestPacket.ResultList[i];
            M2Share.Packet.CGPacket.CGPacketId packetId = (M2Share.Packet.CGPacket.CGPacketId)communicationPacket.PacketId;
            switch (packetId)
            {
                case M2Share.Packet.CGPacket.CGPacketId.GC_CheckNameAnsPacketId:
                    CheckNameAnsPacketHandler(communicationPacket);
                    break;

                case M2Share.Packet.CGPacket.CGPacketId.GC_UseItemAnsPacketId:
                    UseItemAnsPacketHandler(communicationPacket);
                    break;

                case M2Share.Packet.CGPacket.CGPacketId.GC_GuildChangeNameAnsPacketId:
                    GuildChangeNameAnsPacketHandler(communicationPacket);
                    break;
            }
        }
    }

    void CheckNameAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCCheckNameAnsPacket response = recvedPacket as M2Share.Packet.CGPacket.GCCheckNameAnsPacket;
        // Only a SUCCESS answer opens the confirm dialog; other codes produce no feedback here.
        if (response.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            SystemDialogData.Create(M2StrID.PAGE_CHANGEINFO_DIALOG_INFO, DialogButtonType.TWO_BUTTON)
                                .SetPositiveListener((obj2) =>
                                {
                                    SendReadMailPacket();
                                })
                                .Show(false);
        }
    }

    void UseItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCUseItemAnsPacket response = recvedPacket as M2Share.Packet.CGPacket.GCUseItemAnsPacket;
        if (response.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            SytaVia.ItemCategory itemCategory = SytaVia.ItemCategory.NONE;
            // UpdateName runs only when the used item's id resolves to the CHANGE_NAME category,
            // so a successful use of any other item answered here does nothing.
            if (GItemHelper.TryGetItemCategoryById(response.ItemId, out itemCategory) && SytaVia.ItemCategory.CHANGE_NAME == itemCategory)
            {
                UpdateName();
            }
        }
    }

    void GuildChangeNameAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket response = recvedPacket as M2Share.Packet.CGPacket.GCGuildChangeNameAnsPacket;
        // A non-success answer is ignored; on success the subclass shows its success dialog.
        if (response.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
        {
            UpdateName();
        }
    }
}
