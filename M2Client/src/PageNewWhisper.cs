/*
 * Lets the player start a new whisper chat by typing a character name and asking the game server
 * to look that user up. Enabling calls ClearChatWhisperData(true), empties the input and ties
 * validation to each text change. Confirm runs local checks in a fixed order and stops at the
 * first failure: own name, input validity, restricted words, whisper limit, then an existing
 * whisper with that name. Only then is a search request sent. The reply handler closes the page
 * only on SUCCESS and when the found user's AdminInfo is zero or less.
 */
using UnityEngine;

using M2Network;
using SytaVia;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CGPacket;

public class PageNewWhisper : PageViewWithPageWindow
{
    public UIInput NameInput;
    public UIEventListener ConfirmListener;
    public UIEventListener CancelListener;

    public override UIPageKind GetPageKind() {
        return UIPageKind.Page_NewWhisper;
    }

    public override void OnPostEnable() {
        Player.Instance.ClearChatWhisperData(true);
        UpdateUI();
    }

    public override string TitleLabelInfo
    {
        get { return M2Util.OutputString(M2StrID.PAGE_NEWWHISPER_TITLE, StringType.UI, true); }
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        // Does the same as the cancel button: both pop this additive page.
        get { return (go) => { M2.UI.PopAdditivePage(UIPageKind.Page_NewWhisper); }; }
    }

    private void Awake() {
        ConfirmListener.onClick = OnClickConfirm;
        CancelListener.onClick = (go) => { M2.UI.PopAdditivePage(UIPageKind.Page_NewWhisper); };
    }

    private void ResetUI() {
        NameInput.value = string.Empty;
    }

    private void UpdateUI() {
        ResetUI();
        // The input is set up for PC names, the same InputType used by both validity checks.
        M2Util.SetInput(NameInput, InputType.PC);
        NameInput.AddOnChangeAction(OnChangeName);
    }

    private void OnChangeName() {
        string name = NameInput.value;
        ContentsErrorCode error = M2Util.CheckInputString(name, InputType.PC);
        // Confirm stays enabled only while CheckInputString returns SUCCESS for the current text.
        GUIHelper.UpdateButtonEnable(ConfirmListener, error == ContentsErrorCode.SUCCESS);
    }

    //////////////////////
    // OnClick
    //////////////////////
    private void OnClickConfirm(GameObject obj) {
        string name = NameInput.value;

        // This is an exact comparison with the player's own name; a match shows an error dialog
        // and sends nothing.
        if (name == Player.Instance.Name) {
            SystemDialogData.Create(M2StrID.PAGE_NEWWHISPER_ERROR_DESC).Show();
            return;
        }

        ContentsErrorCode error = M2Util.CheckInputString(name, InputType.PC);
        if (error != ContentsErrorCode.SUCCESS) {
            NotifyMgr.Instance.AddSystemErrorDialog(error);
            return;
        }

        // HasInputRestriction takes name by ref, so the value used by later checks and put in the
        // packet is whatever the call leaves in it.
        if (M2Util.HasInputRestriction(InputRestrictionType.NAME, ref name)) {
            var dialog = new SystemDialogData(
                M2Util.OutputStringFormat(M2StrID.ERROR_INPUT_CONTAIN_RESTRICTION_WORD, M2Util.OutputString(M2StrID.MENUBG_CLASSNAMELABEL, StringType.UI, true)),
                 DialogButtonType.ONE_BUTTON);
            NotifyMgr.Instance.AddNotifyData(dialog);
            return;
        }

        // When CheckMaxWhisperCount returns true, this page stops without showing a dialog of its
        // own.
        if (ChattingHelper.CheckMaxWhisperCount(Player.Instance.GetCurrentChatWhisperCount())) {
            return;
        }

        if (Player.Instance.IsChatWhisperDataByPcName(name)) {
            SystemDialogData.Create(M2StrID.PAGE_CHATTING_ERROR_BY_ALREADY_WHISPER).Show();
            return;
        }

        CGSearchWhisperUserReqPacket packet = new CGSearchWhisperUserReqPacket();
        packet.Name = name;

        // The answer is routed to HandlePacket.
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    /////////////////////////////////////
    // Handle Packet
    /////////////////////////////////////
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // The answer is a batch. Each inner packet is dispatched by PacketId, and ids other than
        // the whisper-user search answer are ignored.
        GCRequestAnsPacket recvPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < recvPacket.ResultList.Count; i++)
        {
            PacketBase RecvedPacket = recvPacket.ResultList[i];
            int id = RecvedPacket.PacketId;

            switch (id)
            {
                case (int)CGPacketId.GC_SearchWhisperUserAnsPacketId:
                    SearchWhisperUserAnsPacketHandler(RecvedPacket);
                    break;
            }
        }
    }

    private void SearchWhisperUserAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSearchWhisperUserAnsPacket PktRecv = recvedPacket as GCSearchWhisperUserAnsPacket;

        // On any other error code, or when AdminInfo is above zero, the page stays open.
        if (PktRecv.ErrorCode == ContentsErrorCode.SUCCESS) {
            if (PktRecv.WhisperChatUserInfo.AdminInfo <= 0) {
                M2.UI.PopAdditivePage(UIPageKind.Page_NewWhisper);
            }
        }
    }
}
