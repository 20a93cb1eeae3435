/*
 * Provides a text-input popup for four purposes chosen by InputType: mail, NPC evaluation comment,
 * guild introduction and guild notice. SetPageData reads the type-specific data into two shared
 * fields, mId and mString, and sets a length limit. OnPostEnable then sets the button label and
 * initial text and keeps a character counter updated. For NPC evaluations and guild texts, confirm
 * validates the text and sends the matching request to the game server. HandlePacket routes the
 * answers, and each handler closes the page only when the server reports no error.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using UnityEngine;

public class PageInput : PageViewWithPageWindow
{
    /// <summary>所需数据类型</summary>
    public class MessageData : PageBaseData
    {
        public InputType Type;

        /// <summary>
        /// SetPageData casts to the subclass that matches Type: MAIL needs PageSendMailData,
        /// EVALUATION_NPC needs PageEvaluationNpcData, and both guild types need PageGuildData. A
        /// mismatch makes the cast null and the field read throws.
        /// </summary>
        public MessageData(InputType type)
            : base(UIPageKind.Page_Input)
        {
            this.Type = type;
        }
    }

    /// <summary>所需数据类型</summary>
    public class PageSendMailData : MessageData
    {
        public long ReceiverId;
        public string ReceiverName;

        /// <summary>
        /// The receiver id goes to mId and the name to mString, where the title formats it.
        /// </summary>
        public PageSendMailData(long receiverId, string receiverName)
            : base(InputType.MAIL)
        {
            this.ReceiverId = receiverId;
            this.ReceiverName = receiverName;
        }
    }

    /// <summary>所需数据类型</summary>
    public class PageEvaluationNpcData : MessageData
    {
        public int NpcTableID;

        /// <summary>
        /// The table id is kept in the long mId and cast back to int when the NPC data is looked up
        /// and when the comment is sent.
        /// </summary>
        public PageEvaluationNpcData(int npcTableData)
            : base(InputType.EVALUATION_NPC)
        {
            this.NpcTableID = npcTableData;
        }
    }

    /// <summary>所需数据类型</summary>
    public class PageGuildData : MessageData
    {
        /// <summary>内容</summary>
        public string TextContents;

        /// <summary>
        /// One data class serves both guild types; its text becomes the initial input value.
        /// </summary>
        public PageGuildData(string textContents, InputType type)
            : base(type)
        {
            this.TextContents = textContents;
        }
    }

    /// <summary>画面类型</summary>
    private InputType mInputType;
    /// <summary>计数最大值</summary>
    private int mMessageMaxLength;
    /// <summary>邮件接收ID或NpcTableId</summary>
    private long mId;
    /// <summary>邮件接收者名称或公会文字内容</summary>
    private string mString;

    /// <summary>键盘用的输入框</summary>
    public UIInput MessageInput;
    /// <summary>显示字符数</summary>
    public UILabel MessageLabelCount;
    /// <summary>键盘输入确认</summary>
    public UIEventListener SendListener;
    /// <summary>键盘输入取消</summary>
    public UIEventListener CancelListener;
    /// <summary>确认按钮标签</summary>
    public UILabel PositiveLabel;
    /// <summary>页面使用数据</summary>
    public override void SetPageData(PageBaseData pageData)
    {
        // 数据获取
        MessageData messageData = pageData as MessageData;

        // 画面类型记录
        mInputType = messageData.Type;

        // 设置键盘输入设置
        M2Util.SetInput(this.MessageInput, this.mInputType);

        // 键盘输入确认
        this.SendListener.onClick = this.OnClickConfirm;

        // mId and mString mean different things per type: receiver id and name for mail, NPC table
        // id for evaluation, and current text for the guild types. Max lengths are 50, 80 and 200;
        // within this class the limit only feeds the counter label.
        switch (mInputType)
        {
            // 留言
            case InputType.MAIL:
                {
                    PageSendMailData sendData = messageData as PageSendMailData;

                    // 邮件接收ID
                    mId = sendData.ReceiverId;
                    mString = sendData.ReceiverName;
                }
                // 计数最大值
                this.mMessageMaxLength = 50;
                break;
            // Npc评价
            case InputType.EVALUATION_NPC:
                {
                    PageEvaluationNpcData npcData = messageData as PageEvaluationNpcData;

                    this.mId = npcData.NpcTableID;
                }
                // 计数最大值
                this.mMessageMaxLength = 80;
                break;
            case InputType.GUILD_INTRODUCE: {
                    PageGuildData guildData = messageData as PageGuildData;
                    this.mString = guildData.TextContents;
                }
                // 计数最大值
                this.mMessageMaxLength = 200;
                break;
            case InputType.GUILD_NOTICE:
                {
                    PageGuildData guildData = messageData as PageGuildData;
                    this.mString = guildData.TextContents;
                }
                // 计数最大值
                this.mMessageMaxLength = 200;
                break;
        }
    }

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Input;
    }

    public override void OnPostEnable()
    {
        // 刷新UI显示
        this.UpdateUI();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get
        {
            // The window's close button shares the cancel handler, so both just pop the page.
            return this.OnClickCancel;
        }
    }
    public override string TitleLabelInfo
    {
        get
        {
            // Titles follow the type. The mail title is formatted with the receiver name, and an
            // unlisted type gives null.
            switch (mInputType)
            {
                case InputType.MAIL:
                    return M2Util.OutputStringFormat(M2StrID.MAIL_TEXT_RECEIVER_TITLE, this.mString);
                case InputType.EVALUATION_NPC:
                    return M2Util.OutputStringFormat(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_COMMENT);
                case InputType.GUILD_INTRODUCE:
                    return M2Util.OutputString(M2StrID.GUILD_INTRODUCE_TITLE, StringType.UI);
                case InputType.GUILD_NOTICE:
                    return M2Util.OutputString(M2StrID.GUILD_NOTICE_TITLE, StringType.UI);
                default:
                    return null;
            }
        }
    }
    private void Awake()
    {
        this.CancelListener.onClick = OnClickCancel;
    }

    /// <summary>
    /// 对页面的UI进行更新
    /// </summary>
    private void UpdateUI()
    {
        // Mail and evaluation start with an empty input, while guild types prefill value and label
        // with the existing text. The counter is then wired to input changes and filled once,
        // showing the current length against mMessageMaxLength through the GUILD_MEMBER_COUNT
        // format string.
        switch (this.mInputType)
        {
            // 留言
            case InputType.MAIL:
                this.PositiveLabel.text = M2Util.OutputString(M2StrID.MAILBOX_SENDBUTTON_LABEL, StringType.UI);
                this.MessageInput.value = string.Empty;
                break;
            // Npc评价
            case InputType.EVALUATION_NPC:
                this.PositiveLabel.text = M2Util.OutputString(M2StrID.POPUP_PARTY_SETTING_BATTLE_PVP_START, StringType.UI);
                this.MessageInput.value = string.Empty;
                break;
            // 公会名称
            case InputType.GUILD_INTRODUCE:
            case InputType.GUILD_NOTICE:
                this.PositiveLabel.text = M2Util.OutputString(M2StrID.DIALOG_BUTTON_DEFAULT_STRING, StringType.UI);
                this.MessageInput.value = this.mString;
                this.MessageInput.label.text = this.mString;
                break;
        }

        // 键盘输入的设置更改
        this.MessageInput.AddOnChangeAction(this.OnChangeSendMessage);

        // 在计数器中显示输入文本的大小
        this.OnChangeSendMessage();
    }

    /// <summary>
    /// 表示输入的文本显示为数量的事件
    /// </summary>
    private void OnChangeSendMessage()
    {
        // 显示输入的字符数
        this.MessageLabelCount.text = M2Util.OutputStringFormat(M2StrID.GUILD_MEMBER_COUNT, this.MessageInput.value.Length, this.mMessageMaxLength);
    }

    private void OnClickCancel(GameObject obj)
    {
        // 返回以前的页面
        M2.UI.PopAdditivePage(UIPageKind.Page_Input);
    }

    /// <summary>
    /// Only the evaluation and guild types send anything, and their validators may stop with a
    /// dialog before a request goes out.
    /// </summary>
    private void OnClickConfirm(GameObject obj)
    {
        // 处理按照不同的画像发送
        switch (this.mInputType)
        {
            // 留言
            case InputType.MAIL:
                break;
            // Npc评价
            case InputType.EVALUATION_NPC:
                this.SetEvaluateNpcInfo();
                break;
            case InputType.GUILD_INTRODUCE:
            case InputType.GUILD_NOTICE:
                this.SetGuildInfo();
                break;
        }
    }
    
    /// <summary>
    /// 设置评价Npc信息
    /// </summary>
    private void SetEvaluateNpcInfo()
    {
        // Empty input returns without any message.
        if (this.MessageInput.value.Length == 0)
        {
            return;
        }

        // The NPC must exist in the player's illustration data; its MyComment decides below
        // whether a warning is needed.
        NpcIllustrateData data1 = Player.Instance.GetNpcIllustrateData((int)this.mId);
        if (data1 == null)
        {
            return;
        }

        // 检查输入的文本
        ContentsErrorCode error = M2Util.CheckInputString(this.MessageInput.value, InputType.EVALUATION_NPC);

        // 如果错误不是正常的场合
        if (error != ContentsErrorCode.E_NONE)
        {
            // 用SystemErrorDialog画错误消息发送异常
            NotifyMgr.Instance.AddSystemErrorDialog(error, false);
            return;
        }

        // 不可输入的文字检查
        string message = this.MessageInput.value;
        // The check receives a local copy by ref, so anything it does to that copy does not reach
        // MessageInput.value, which is the text SendCommentReqPacket sends.
        if (M2Util.HasInputRestriction(InputRestrictionType.MESSAGE, ref message))
        {
            // 犯规文字包含输入应该
            SystemDialogData data = new SystemDialogData(
                M2Util.OutputString(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_CANNOT_EVALUATE_BY_WORD, StringType.UI), 
                DialogButtonType.ONE_BUTTON, 
                DialogType.NORMAL, 
                PriorityType.DIALOG_PRIORITY, 
                null, null, 
                NotifyType.SYSTEM_DIALOG);

            // The restricted-word dialog is queued and the page stays open for editing.
            NotifyMgr.Instance.AddNotifyData(data);
            return;
        }

        // 增加评论
        if (data1.MyComment != null)
        {
            // An existing comment triggers a two-button warning, and the request is sent only from
            // its positive button; otherwise it is sent at once.
            SystemDialogData dialogData = SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_COMMENT_WARNING, DialogButtonType.TWO_BUTTON);
            dialogData.SetPositiveListener((GameObject x) => {
                this.SendCommentReqPacket();
                    }).Show();
        }
        else
        {
            SendCommentReqPacket();
        }
    }

    /// <summary>
    /// 评论
    /// </summary>
    private void SendCommentReqPacket()
    {
        // The comment text is read from the input at send time, and the reply comes back through
        // HandlePacket.
        CGWriteIllustratedNpcCommentReqPacket packet = new CGWriteIllustratedNpcCommentReqPacket();

        // Npc表编号
        packet.NpcTableId = (int)this.mId;
        // 评价NPC的说明
        packet.commnet = this.MessageInput.value;

        GGameServer.Instance.Send(packet, new System.Action<RecvedPacketMessage>(HandlePacket));
    }

    /// <summary>
    /// Line endings are normalized into mString first, so the stored text is replaced even when the
    /// restriction check then rejects it.
    /// </summary>
    private void SetGuildInfo()
    {
        // 不可输入的文字检查
        this.mString = M2Util.ReplaceLineEnding(this.MessageInput.value);

        if (this.mInputType == InputType.GUILD_INTRODUCE)
        {
            // mString goes to the check by ref, and whatever value it holds afterwards is what the
            // introduce packet carries.
            if (M2Util.HasInputRestriction(InputRestrictionType.MESSAGE, ref this.mString))
            {
                // 犯规文字包含输入应该
                SystemDialogData data = new SystemDialogData(
                    M2Util.OutputStringFormat(M2StrID.ERROR_INPUT_CONTAIN_RESTRICTION_WORD, M2Util.OutputString(M2StrID.GUILD_TITLEBAR_GRADATION_LABEL_0, StringType.UI)),
                    DialogButtonType.ONE_BUTTON,
                    DialogType.NORMAL,
                    PriorityType.DIALOG_PRIORITY,
                    null, null,
                    NotifyType.SYSTEM_DIALOG);

                NotifyMgr.Instance.AddNotifyData(data);
                return;
            }
            CGGuildUpdateIntroReqPacket packet = new CGGuildUpdateIntroReqPacket();

            packet.Introduce = this.mString;
            GGameServer.Instance.Send(packet, new System.Action<RecvedPacketMessage>(HandlePacket));

        }
        else if (mInputType == InputType.GUILD_NOTICE)
        {
            // 不可输入的文字检查
            if (M2Util.HasInputRestriction(InputRestrictionType.MESSAGE, ref this.mString))
            {
                // 犯规文字包含输入应该
                SystemDialogData data = new SystemDialogData(
                    M2Util.OutputStringFormat(M2StrID.ERROR_INPUT_CONTAIN_RESTRICTION_WORD, M2Util.OutputString(M2StrID.GUILD_TITLEBAR_GRADATION_LABEL_0, StringType.UI)),
                    DialogButtonType.ONE_BUTTON,
                    DialogType.NORMAL,
                    PriorityType.DIALOG_PRIORITY,
                    null, null,
                    NotifyType.SYSTEM_DIALOG);

                NotifyMgr.Instance.AddNotifyData(data);
                return;
            }
            // The notice path runs the same check and dialog; only the packet and its field
            // differ.
            CGGuildUpdateNoticeReqPacket packet = new CGGuildUpdateNoticeReqPacket();

            packet.NoticeMessage = this.mString;
            GGameServer.Instance.Send(packet, new System.Action<RecvedPacketMessage>(HandlePacket));

        }
    }

    #region 封包处理

    /// <summary>
    /// 处理收到的消息
    /// </summary>
    /// <param name="recvedPacket">接收到的信息</param>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        // Each reply wraps a result list whose entries are dispatched by PacketId; ids not listed
        // here are ignored.
        GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < packet.ResultList.Count; ++i)
        {
            PacketBase tempRevPacket = packet.ResultList[i];
            int aiResultPacketNo = tempRevPacket.PacketId;
            switch (aiResultPacketNo)
            {
                // GCWriteIllustratedNpcCommentAnsPacket
                case 2860:
                    this.WriteIllustratedNpcCommentAnsPacketHandler(tempRevPacket);
                    break;
                // GCGuildUpdateIntroAnsPacket
                case 1693:
                    this.GuildUpdateIntroAnsPacketHandler(tempRevPacket);
                    break;
                // GCGuildUpdateNoticeAnsPacket
                case 1697:
                    this.GuildUpdateNoticeAnsPacketHandler(tempRevPacket);
                    break;
            }
        }
    }

    /// <summary>
    /// 收到评论结果
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void WriteIllustratedNpcCommentAnsPacketHandler(PacketBase recvedPacket)
    {
        GCWriteIllustratedNpcCommentAnsPacket data = recvedPacket as GCWriteIllustratedNpcCommentAnsPacket;
        
        // 成功
        if (data.ErrorCode == SytaVia.ContentsErrorCode.E_NONE)
        {
            // 更新数据
            NpcIllustrateData updateNpcData = Player.Instance.GetNpcIllustrateData(data.NpcTableId);

            if (updateNpcData != null)
            {
                // On success the local NPC data gets a MyComment built from the current server
                // local time, 0 and the input text. A later evaluation of the same NPC therefore
                // shows the overwrite warning.
                updateNpcData.MyComment = new BaseNpcCommentInfo(TimeUtil.GetCurrentServerLocalDateTime(), 0, this.MessageInput.value);
            }

            // The page closes only on success; with an error nothing is shown here and the page
            // stays open.
            SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_EVALUATE_COMPLETE)
                                    .Show();

            // 关闭画面
            M2.UI.PopAdditivePage(UIPageKind.Page_Input);
        }
    }

    /// <summary>
    /// 处理公会公告响应
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void GuildUpdateNoticeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildUpdateNoticeAnsPacket packet = recvedPacket as GCGuildUpdateNoticeAnsPacket;

        // As with the comment reply, an error code leaves the page open.
        if (packet.ErrorCode == SytaVia.ContentsErrorCode.E_NONE)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Input);

        }
    }

    /// <summary>
    /// 处理公会说明响应
    /// </summary>
    /// <param name="recvedPacket"></param>
    private void GuildUpdateIntroAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildUpdateIntroAnsPacket packet = recvedPacket as GCGuildUpdateIntroAnsPacket;

        if (packet.ErrorCode == SytaVia.ContentsErrorCode.E_NONE)
        {
            M2.UI.PopAdditivePage(UIPageKind.Page_Input);
        }
    }
    #endregion
}
