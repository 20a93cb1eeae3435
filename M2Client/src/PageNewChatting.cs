/*
 * Implements a chat page that switches between tabs (all, normal channel, outpost, guild, whisper,
 * block list) and three info modes (message view, partner list, delete mode). Every switch goes
 * through UpdateUI, which resets the widgets, sets the title and tab states, and then rebuilds the
 * chat area from ChattingMgr or Player data. Messages are shown by a virtualized scroller: it
 * keeps per-row heights and running offsets, binary-searches the visible range, and reuses a fixed
 * pool of ChatBundleData cells. Packet handlers registered in Awake rebuild the view when the
 * server reports changes. Voice recording is started and stopped by pressing and releasing a
 * button, and Update counts the seconds against a 55-second cap.
 */
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CFPacket;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;
using GuildInfo = M2Client.GuildInfo;
using SimplePcData = M2Client.SimplePcData;
using PcClassData = M2Client.PcClassData;
using GuildMemberInfo = M2Client.GuildMemberInfo;

public class PageNewChatting : PageView
{
    /// <summary>
    /// Current tab. OnDisable saves it to Player.LastChattingTabType, and OnPostEnable reopens that
    /// tab when no whisper target is passed in.
    /// </summary>
    [System.NonSerialized] public UIChattingTabType TabType;
    /// <summary>
    /// NORMAL shows the messages, LIST shows whisper partners or blocked users, and DELETE is the
    /// removal mode. UpdateChatUI uses this value to decide which collection is filled and which
    /// buttons are shown.
    /// </summary>
    [System.NonSerialized] public UIChatInfoType ChatInfoType; // tab의 타입에 따라 위치 다름
    /// <summary>
    /// Rows for the message view. It is filled only in NORMAL mode, and the scroller maps each cell
    /// index to a position in this list.
    /// </summary>
    [System.NonSerialized] public List<UIChatData> ChatDataList;
    /// <summary>
    /// Player ids filled in LIST and DELETE modes, taken either from the whisper partner list or
    /// from the block list.
    /// </summary>
    [System.NonSerialized] public List<M2Int64> ChatPcList;

    /// <summary>
    /// Arguments for opening the page straight into a whisper conversation. OnPostEnable uses them
    /// only when WhisperUserName is not null, empty or zero.
    /// </summary>
    public class PageData : PageBaseData
    {
        public UIChattingTabType TabType;
        public UIChatInfoType InfoType;
        public string WhisperUserName;
        public long PcId;

        /// <summary>
        /// Leaves WhisperUserName null, so OnPostEnable falls back to the last used tab.
        /// </summary>
        public PageData() : base(UIPageKind.Page_NewChatting)
        {
        }

        public PageData(
            UIChattingTabType tabType,
            UIChatInfoType infoType,
            string whisperUserName,
            long pcId) : base(
            UIPageKind.Page_NewChatting)
        {
            this.TabType = tabType;
            this.InfoType = infoType;
            this.WhisperUserName = whisperUserName;
            this.PcId = pcId;
        }
    }

    public UILabel TitleLabel; //타이틀
    public GameObject ChannelRoot; // 채널 입력창
    public UIInput ChannelInput;
    public UIEventListener ChannelEnterListener;
    public UISprite GuildPromotionIcon;
    public UIEventListener GuildPromotionListener; //길드 홍보버튼
    public UIEventListener AddChatListener; // 추가
    public UIEventListener DeleteChatListener; // 삭제
    public UIEventListener ExitChatListener; // 나가기

    //Tab
    public UITab AllTab;
    public UITab NormalTab;
    public UITab OutPostTab;
    public UITab GuildTab;
    public UIIndicator GuildTabIndicator;
    public UITab WhisperTab;
    public UIIndicator WhisperTabIndicator;
    public UITab BenTab;

    public GameObject NoneChatRoot; // 채팅내역없음
    public GameObject ChatInfoRoot;

    // List root
    public GameObject ChatListRoot;
    public UIRecyclingContent ChatListRecyclingContent;

    // input root
    public GameObject RestrictInputRoot;
    public GameObject InputRoot;

    // Chat Root
    public GameObject ChatInputRoot;
    public UIInput ChatInput;
    public UIEventListener ChatInputListener;

    // Voice Root
    public UIEventListener VoiceModeListener;
    public GameObject VoiceRoot;
    public UIEventListener VoiceListener;
    public UIEventListener ChatModeListener;
    public GameObject VoicePanel;
    public GameObject VoiceRecordingRoot;
    public UILabel VoiceRecordingLabel;
    public UILabel VoiceInfoLabel;

    /// <summary>
    /// Null when no data was given, and also when the data is of another type, because of the 'as'
    /// cast in SetPageData.
    /// </summary>
    private PageNewChatting.PageData mPageData;

    /// <summary>
    /// Collider of the channel field. UpdateChannel turns it off outside the normal tab so the
    /// field can't be edited there.
    /// </summary>
    private Collider mChannelInputCollider;

    /// <summary>
    /// Unscaled time after which the guild promotion button is usable again; set in
    /// TryGuildPromotion.
    /// </summary>
    private float mNextGuildPromotionTime = 0;

    /// <summary>
    /// Last whole second written to the recording label, so the label is rewritten only once per
    /// second.
    /// </summary>
    private int mLastSecondTime = 0;
    /// <summary>
    /// Unscaled seconds recorded so far; reset on each press and release.
    /// </summary>
    private float mVoiceChatTime = 0;
    /// <summary>
    /// True from a successful press until release, timeout or forced cancel. While true,
    /// UpdateVoiceChatTime keeps counting.
    /// </summary>
    bool mVoiceChatting = false;

    /// <summary>
    /// Pool cells that currently show a row. RecycleCell removes entries from this list, and
    /// AddCellView adds them.
    /// </summary>
    private List<ScrollCellView> mActiveCellViewList = new List<ScrollCellView>();
    /// <summary>
    /// Visible range from the last layout pass. RefreshActive compares it with the new range to
    /// skip rebuilds that would change nothing.
    /// </summary>
    private int mActiveCellViewsStartIndex;
    private int mActiveCellViewsEndIndex;

    [System.NonSerialized] public long CurrentPcDbId = 0;

    private string mCurrentPcName;
    private bool mIsVoiceMode = false;

    /// <summary>
    /// Height of each row in ChatDataList order. CellViewOffsetArray holds the running bottom
    /// edges; for example, sizes 40, 60, 50 give offsets 40, 100, 150.
    /// </summary>
    private List<float> CellViewSizeArray = new List<float>();
    private List<float> CellViewOffsetArray = new List<float>();

    /// <summary>
    /// Built once in Awake and passed to every StopRecord call, so EndVoiceUpload runs when the
    /// upload finishes.
    /// </summary>
    private VoiceMgr.VoiceUploadDelegate mVoiceUploadDelegate = null;

    public UIPanel ScrollViewPanel;
    public UIScrollView ScrollView;

    /// <summary>
    /// Fixed pool of cell widgets. A cell index maps to the widget at that index modulo the pool
    /// length.
    /// </summary>
    public ChatBundleData[] UIChatDatas;
    public UIWidget Container;

    /// <summary>
    /// Local y of the scroll view, which is the top of the visible window measured down the
    /// container.
    /// </summary>
    float mScrollPosition = 0f;
    /// <summary>
    /// Kept false while ResizeScroller rebuilds, so clip moves caused by the rebuild don't trigger
    /// RefreshActive on half-built arrays.
    /// </summary>
    bool mIsInitScrollView = false;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_NewChatting;
    }

    /// <summary>
    /// A null argument clears the stored data; any other argument is cast, and a mismatched type
    /// also ends up as null.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        if (pageData == null)
        {
            this.mPageData = null;
            return;
        }

        this.mPageData = pageData as PageNewChatting.PageData;
    }

    /// <summary>
    /// Runs after the page is enabled. It sets the input kinds and the tab indicators, then picks
    /// the tab to show.
    /// </summary>
    public override void OnPostEnable()
    {
        M2Util.SetInput(ChatInput, InputType.CHAT);
        M2Util.SetInput(ChannelInput, InputType.CHATCHANNEL);
        GuildTabIndicator.SetVisible(IndicatorMgr.Instance.NewGuildChat);
        WhisperTabIndicator.SetVisible(IndicatorMgr.Instance.NewWhisperChat);

        // Without a whisper target, the last tab is reopened. The whisper tab opens in LIST mode
        // because no partner is selected.
        if (mPageData == null || this.mPageData.WhisperUserName.IsNullOrEmtpyOrZero())
        {
            var infoType = UIChatInfoType.NORMAL;
            if (Player.Instance.LastChattingTabType == UIChattingTabType.WHISPER_TAB)
            {
                infoType = UIChatInfoType.LIST;
            }

            this.UpdateUI(Player.Instance.LastChattingTabType, infoType);
        }
        else
        {
            // The id and name must be set before UpdateUI, because the title and the whisper
            // history are read from them.
            this.SetPcDbId(mPageData.PcId);
            this.SetPcName(mPageData.WhisperUserName);
            this.UpdateUI(mPageData.TabType, mPageData.InfoType);
        }
    }

    /// <summary>
    /// Wires all buttons, inputs and packet handlers once for the life of the component.
    /// </summary>
    void Awake()
    {
        ChatDataList = new List<UIChatData>();
        ChatPcList = new List<M2Int64>();
        // The ESC handler keeps the page open while the recording overlay is visible (see
        // HandleEsc).
        ESCHandler.SetESCHandler(gameObject, HandleEsc);
        AllTab.EventListener.onClick = OnClickAllTab;
        NormalTab.EventListener.onClick = OnClickNormalTab;
        OutPostTab.EventListener.onClick = OnClickOutPostTab;
        GuildTab.EventListener.onClick = OnClickGuildTab;
        WhisperTab.EventListener.onClick = OnClickWhisperTab;
        BenTab.EventListener.onClick = OnClickBenTab;

        ExitChatListener.onClick = OnClickExit;
        // Submitting a field and pressing its enter button lead to the same method, so both paths
        // run the same checks.
        ChannelInput.AddOnSubmitAction(TryChangeChannel);
        ChatInput.AddOnSubmitAction(TrySendMessage);

        //+
        AddChatListener.onClick = OnClickAdd;
        //-
        DeleteChatListener.onClick = OnClickDelete;
        //길드 홍보
        GuildPromotionListener.onClick = obj => TryGuildPromotion();
        //채널 입력
        ChannelEnterListener.onClick = obj => TryChangeChannel();
        //챗 입력
        ChatInputListener.onClick = obj => TrySendMessage();
        // mIsVoiceMode is stored before the widgets are toggled, because each later UpdateChatUI
        // rebuild reapplies the mode from this field.
        ChatModeListener.onClick = obj =>
        {
            mIsVoiceMode = false;
            SetChatMode(!mIsVoiceMode);
            SetVoiceMode(mIsVoiceMode);
        };

        VoiceModeListener.onClick = obj =>
        {
            mIsVoiceMode = true;
            SetVoiceMode(mIsVoiceMode);
            SetChatMode(!mIsVoiceMode);
        };
        // onPress delivers both the press (state true) and the release (state false) to
        // OnPressVoice.
        VoiceListener.onPress = OnPressVoice;

        // The collider is looked up as a BoxCollider; UpdateChannel toggles it.
        mChannelInputCollider = ChannelInput.GetComponent<BoxCollider>();
        mVoiceUploadDelegate = new VoiceMgr.VoiceUploadDelegate(EndVoiceUpload);

        // Each handler is registered with this page as owner. Most of them only rebuild the view,
        // either fully or just the chat area.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildJoinAcceptedNotifyPacketId,
            this.GuildJoinAcceptedNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildKickedNotifyPacketId,
            this.GuildKickedNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildDismissAnsPacketId,
            this.GuildDismissAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildLeaveAnsPacketId,
            this.GuildLeaveAnsPacketHandler);

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_GuildGetInfoAnsPacketId,
            this.GuildGetInfoAnsPacketHandler);

        // Both land occupation events share one handler, which rebuilds only the chat area.
        PacketHandler.SetPacketHandler(this, CGPacketId.DEF_PACKET_GC_LAND_GUILD_OCCUPATION_RENEWAL_EVENT_NOTIFY,
            this.LandEventNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.DEF_PACKET_GC_LAND_OCCUPATION_STATE_CHANGE_EVENT_NOTIFY,
            this.LandEventNotifyPacketHandler);

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RemoveAnnouncementMessagePacketId,
            this.RemoveAnnouncementMessagePacketHandler);

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_SearchWhisperUserAnsPacketId,
            this.SearchWhisperUserAnsPacketHandler);

        PacketHandler.SetPacketHandler(this, CFPacketId.FC_DeleteWhisperUserAnsPacketId,
            this.FC_DeleteWhisperUserAnsPacketHandler);

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ChangePublicChannelAnsPacketId,
            this.ChannelChangePacketHandler);

        PacketHandler.SetPacketHandler(this, CGPacketId.GC_LoginAnsNotifyPacketId,
            this.LoginAnsNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CFPacketId.FC_LoginAnsPacketId,
            this.FC_LoginAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CFPacketId.FC_SendMessageArrayNotifyPacketId,
            this.FC_SendMessageArrayNotifyPacketHandler);
        PacketHandler.SetPacketHandler(this, CFPacketId.FC_SendMessageToUserNotifyPacketId,
            this.FC_SendMessageToUserNotifyPacketHandler);

        // Each indicator is placed inside its tab button and then handed to IndicatorMgr.
        this.GuildTabIndicator.UpdateIndicatorPos(this.GuildTab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        IndicatorMgr.Instance.GuildChatTabIndicator = this.GuildTabIndicator;

        this.WhisperTabIndicator.UpdateIndicatorPos(this.WhisperTab.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
        IndicatorMgr.Instance.WhisperChatTabIndicator = this.WhisperTabIndicator;
    }

    /// <summary>
    /// Returning true keeps the page open while a recording is in progress; returning false lets
    /// ESC close it.
    /// </summary>
    bool HandleEsc()
    {
        if (VoiceRecordingRoot.activeSelf)
        {
            return true; //하던일을 계속 한다.
        }

        return false; //하던일을 멈추고 끈다.
    }

    /// <summary>
    /// Runs every frame for the recording timer and the promotion cooldown. Each of these returns
    /// early when it is idle.
    /// </summary>
    void Update()
    {
        UpdateVoiceChatTime();
        UpdateGuildPromotionTime();
    }

    /// <summary>
    /// Clears the whisper target and all recording state each time the page becomes active.
    /// </summary>
    void OnEnable()
    {
        SetPcDbId(0);
        SetPcName(string.Empty);
        mLastSecondTime = 0;
        mVoiceChatTime = 0;
        mVoiceChatting = false;

        ChatInput.value = string.Empty;

        VoicePanel.SetActive(false);
        VoiceRecordingRoot.SetActive(false);

        // TabType still holds the previously shown tab at this point, so voice mode survives only
        // if that tab allowed voice.
        if (!IsAvailableVoiceMode())
        {
            mIsVoiceMode = false;
        }
    }

    /// <summary>
    /// Saves the tab for next time, stops voice playback and restores the volume. If a recording
    /// overlay is up, it is cancelled and the overlay is hidden through EndVoiceUpload.
    /// </summary>
    void OnDisable()
    {
        Player.Instance.LastChattingTabType = TabType;

        VoiceMgr.Instance.PlayRecordStop();
        SoundMgr.Instance.RestoreVolume();
        if (VoiceRecordingRoot.activeSelf)
        {
            ForceCancelVoiceRecording(true);
        }
    }

    /// <summary>
    /// Empties both data collections and hides the "no chat" marker before UpdateChatUI refills
    /// them.
    /// </summary>
    public void InitChatData()
    {
        ChatDataList.Clear();
        ChatPcList.Clear();
        NoneChatRoot.SetActive(false);
    }

    /// <summary>
    /// Hides every optional root so UpdateChatUI can turn back on only what the current tab and
    /// mode need.
    /// </summary>
    public void ResetUI()
    {
        ChannelRoot.SetActive(false);
        GuildPromotionListener.SafeSetActive(false);
        AddChatListener.SafeSetActive(false);
        DeleteChatListener.SafeSetActive(false);
        ExitChatListener.SafeSetActive(false);

        InputRoot.SetActive(false);
        ChatInputRoot.SetActive(false);
        VoicePanel.SetActive(false);
        VoiceRoot.SetActive(false);
        VoiceRecordingRoot.SetActive(false);

        RestrictInputRoot.SetActive(false);

        NoneChatRoot.SetActive(false);
        ChatInfoRoot.SetActive(false);
        ChatListRoot.SetActive(false);
        ChatListRecyclingContent.ResetChild();

        // 이전 ScrollViewer 정보 초기화
        ScrollViewPanel.onClipMove = null;

        ScrollView.transform.localPosition = Vector3.zero;
        ScrollViewPanel.clipOffset = Vector4.zero;
        ScrollView.ResetPosition();

        // A running SpringPanel or leftover momentum would otherwise keep moving the view after
        // the reset.
        var panel = ScrollView.GetComponent<SpringPanel>();
        if (panel != null)
        {
            panel.enabled = false;
            ScrollView.currentMomentum = Vector3.zero;
        }
    }

    public void UpdateUI()
    {
        this.UpdateUI(TabType, ChatInfoType);
    }

    /// <summary>
    /// The order matters. State is set first, because GetTitleLabel reads it. UpdateTab sets each
    /// tab's Value, and UpdateChatUI decides from those Values, not from TabType.
    /// </summary>
    public void UpdateUI(UIChattingTabType tabType, UIChatInfoType infoType)
    {
        TabType = tabType;
        ChatInfoType = infoType;
        ResetUI();
        TitleLabel.text = GetTitleLabel();
        UpdateTab();
        UpdateChatUI();
    }

    /// <summary>
    /// Syncs the tab buttons with TabType and with whether the player is in an outpost town or a
    /// guild.
    /// </summary>
    private void UpdateTab()
    {
        bool isAll = TabType == UIChattingTabType.ALL_TAB;
        bool isNormal = TabType == UIChattingTabType.NORMAL_TAB;
        bool isOutPost = TabType == UIChattingTabType.OUTPOST_TAB;
        bool isGuild = TabType == UIChattingTabType.GUILD_TAB;
        bool isWhisper = TabType == UIChattingTabType.WHISPER_TAB;
        bool isBen = TabType == UIChattingTabType.BEN_TAB;

        // 각 탭 버튼 상태 갱신
        OutPostTab.Enable = WorldMgr.Instance.CurrentTownType == TownType.Outpost;
        // The guild tab is enabled for any member of a guild.
        if (!string.IsNullOrEmpty(Player.Instance.GuildName))
        {
            GuildTab.Enable = true;
        }
        else
        {
            GuildTab.Enable = false;
        }
        AllTab.Value = isAll;
        NormalTab.Value = isNormal;
        if (OutPostTab.enabled)
        {
            OutPostTab.Value = isOutPost;
        }

        // Without a guild, the player's stored guild chat is cleared each time the tabs are
        // refreshed.
        if (GuildTab.Enable)
        {
            GuildTab.Value = isGuild;
        }
        else
        {
            Player.Instance.ClearGuildChat();
        }

        WhisperTab.Value = isWhisper;
        BenTab.Value = isBen;
    }

    /// <summary>
    /// Stops running coroutines, sets which buttons and input roots are visible, fills the data
    /// collections, and then shows either the empty marker, the scroller or the partner list.
    /// </summary>
    private void UpdateChatUI()
    {
        StopAllCoroutines();

        bool isNormal = ChatInfoType == UIChatInfoType.NORMAL;
        bool isList = ChatInfoType == UIChatInfoType.LIST;
        bool isDelete = ChatInfoType == UIChatInfoType.DELETE;

        // In the all tab's message view, the restriction root replaces the input, so no message
        // can be typed there.
        bool upAll = isNormal && AllTab.Value;

        // Add appears only on the whisper partner list. Delete appears on the whisper or block
        // list. Exit appears inside a whisper conversation or in delete mode.
        ChannelRoot.SetActive(NormalTab.Value);
        AddChatListener.SafeSetActive(WhisperTab.Value && isList);
        DeleteChatListener.SafeSetActive((isList && (WhisperTab.Value || BenTab.Value)));
        ExitChatListener.SafeSetActive((WhisperTab.Value && isNormal != false) || isDelete);

        RestrictInputRoot.SetActive(upAll);
        if (upAll)
        {
            InputRoot.SetActive(false);
        }
        else
        {
            // The input is shown only in message view; the list and delete modes have no input.
            InputRoot.SetActive(isNormal);
        }

        if (NormalTab.Value)
        {
            UpdateChannel();
        }

        ShowGuildPromotionButton(Player.Instance.GuildPosition == GuildPosition.GUILDLORD);

        // The root is turned on first and SetChatMode then hides it again when voice mode is
        // active.
        ChatInputRoot.SetActive(true);
        SetChatMode(!mIsVoiceMode);
        SetVoiceMode(mIsVoiceMode);

        InitChatData();

        // Whisper tab in NORMAL mode loads the conversation with CurrentPcDbId. Other tabs in
        // NORMAL mode load history by channel type. Whisper or block tabs in other modes load
        // player ids. Each row starts with a view size of 0.
        if (WhisperTab.Value && isNormal)
        {
            List<BaseChatData> chatDataList = ChattingMgr.Instance.GetWhisperChatHistory(this.CurrentPcDbId);
            for (int i = 0; i < chatDataList.Count; i++)
            {
                ChatDataList.Add(new UIChatData(chatDataList[i], 0));
            }
        }
        else if (isNormal)
        {
            List<BaseChatData> chatDataList = ChattingMgr.Instance.GetChatHistory(ChattingHelper.ConvertChatChannelType(TabType));
            for (int i = 0; i < chatDataList.Count; i++)
            {
                ChatDataList.Add(new UIChatData(chatDataList[i], 0));
            }
        }

        // 채팅 상대 목록 보기
        else if (WhisperTab.Value)
        {
            List<ChatWhisperData> chatWhisperDataList = Player.Instance.GetAllChatWhisperList();
            for (int i = 0; i < chatWhisperDataList.Count; i++)
            {
                ChatPcList.Add(chatWhisperDataList[i].PcDbId);
            }
        }
        else if (BenTab.Value)
        {
            List<SimplePcData> chatWhisperDataList = Player.Instance.GetBlockUserList();
            for (int i = 0; i < chatWhisperDataList.Count; i++)
            {
                ChatPcList.Add(chatWhisperDataList[i].Id);
            }
        }

        // An empty message view shows only the "no chat" marker and skips the scroller, which
        // needs at least one row. A non-empty message view runs the scroller, and the list modes
        // show the recycling list.
        if (ChatInfoType == UIChatInfoType.NORMAL && ChatDataList.Count <= 0)
        {
            NoneChatRoot.SetActive(true);
        }
        else if (ChatInfoType == UIChatInfoType.NORMAL)
        {
            ResizeScroller();
        }
        else
        {
            UpdatePosition(true);
        }
    }

    /// <summary>
    /// With isReset true the list children are sorted; otherwise they are only reset. In this file
    /// it is called only with true.
    /// </summary>
    private void UpdatePosition(bool isReset)
    {
        ChatListRoot.SetActive(true);
        if (isReset) ChatListRecyclingContent.SortAlphabetically();
        else ChatListRecyclingContent.ResetChild();
    }

    /// <summary>
    /// Clears the typed channel and shows the current channel number from ChattingMgr as the
    /// placeholder label.
    /// </summary>
    private void UpdateChannel()
    {
        ChannelInput.value = string.Empty;

        if (NormalTab.Value)
        {
            mChannelInputCollider.enabled = true;
            ChannelInput.label.text = M2Util.OutputStringFormat(
                M2StrID.COMMON_TEXT_CHAT_CHANNEL_LABEL,
                ChattingMgr.Instance.NormalChannel);
        }
        else
        {
            mChannelInputCollider.enabled = false;
        }
    }

    private void SetPcDbId(long id)
    {
        this.CurrentPcDbId = id;
    }

    private void SetPcName(string name)
    {
        mCurrentPcName = name;
    }

    #region Voice

    /// <summary>
    /// The chat input and the "back to chat" button are always in opposite states.
    /// </summary>
    private void SetChatMode(bool enable)
    {
        this.ChatInputRoot.SetActive(enable);
        this.ChatModeListener.gameObject.SetActive(!enable);
    }

    /// <summary>
    /// Shows or hides the voice widgets and unlocks the record button. The voice-mode button
    /// appears only when voice is available and voice mode is not already on.
    /// </summary>
    private void SetVoiceMode(bool enable)
    {
        this.VoicePanel.SetActive(enable);
        this.VoiceRoot.SetActive(enable);

        this.RestrictRecordingInput(false);

        if (IsAvailableVoiceMode())
        {
            this.VoiceModeListener.gameObject.SetActive(!enable);
        }
        else
        {
            this.VoiceModeListener.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turning the collider off blocks presses on the record button while an upload is pending.
    /// </summary>
    private void RestrictRecordingInput(bool restrict)
    {
        this.VoiceListener.GetComponent<Collider>().enabled = !restrict;
    }

    private void DisableVoiceMode()
    {
        this.VoicePanel.SetActive(false);
        this.VoiceRoot.SetActive(false);
        this.VoiceModeListener.gameObject.SetActive(false);
    }

    /// <summary>
    /// Handles both press and release of the record button. If more than one active touch is
    /// pressing this object, the event is ignored, so a second finger can't restart or cut off a
    /// recording.
    /// </summary>
    void OnPressVoice(GameObject obj, bool state)
    {
        int pointerCount = 0;
        for (int i = 0; i < UICamera.activeTouches.Count; ++i)
        {
            UICamera.MouseOrTouch touch = UICamera.activeTouches[i];
            if (touch.pressed == obj)
            {
                pointerCount++;
            }
        }

        if (pointerCount > 1)
        {
            return;
        }

        if (state)
        {
            // While a reconnect is required, the reconnect prompt is shown and the page is rebuilt
            // instead of recording.
            if (ChattingHelper.UseReconnectPacket())
            {
                GFrontServer.Instance.ShowReconnect();
                UpdateUI();
                return;
            }

            // Voice chat restrictions are not checked in the guild tab.
            if (TabType != UIChattingTabType.GUILD_TAB &&
                Player.Instance.CheckChatRestrictLevel(SytaVia.ChattingType.VOICE, showMessage: true))
            {
                return;
            }

            // The retry-time check blocks sending too soon after the last message; it is called
            // with true, the same argument used by the text send.
            if (!Player.Instance.IsSendChatRetryTime(true))
            {
                return;
            }

            // Recording state starts at 0 seconds; the label shows 0 of the 55-second maximum.
            mVoiceChatting = true;
            mVoiceChatTime = 0;
            VoiceInfoLabel.text = M2Util.OutputString(M2StrID.PAGE_CHAT_RECORDING_INFO, StringType.UI, true);
            VoiceRecordingLabel.text = M2Util.OutputStringFormat(
                M2StrID.PAGE_CHAT_RECORDING_TIME, 0, GetVoiceChatMaxSecondTime()
            );
            VoiceMgr.Instance.StartRecord();
            VoiceRecordingRoot.SetActive(true);
            M2.UI.UpdateTopBarVisible();
        }
        else
        {
            // Only a press that actually started recording uploads on release. The button stays
            // locked until the upload callback runs EndVoiceUpload. A press that was rejected just
            // unlocks the button.
            if (mVoiceChatting)
            {
                VoiceInfoLabel.text = M2Util.OutputString(M2StrID.PAGE_CHAT_UPLOADING_INFO, StringType.UI, true);
                VoiceMgr.Instance.StopRecord(true, mVoiceUploadDelegate, GuildTab.Value);
                RestrictRecordingInput(true);
            }
            else
            {
                RestrictRecordingInput(false);
            }

            mVoiceChatting = false;
            mVoiceChatTime = 0;
            mLastSecondTime = 0;
        }
    }

    /// <summary>
    /// Adds unscaled frame time, so time scale changes don't stretch the limit. The label is
    /// rewritten only when the whole second changes: at 0.7s nothing happens, at 1.02s it shows 1,
    /// and the cap fires at second 56 because the check is strictly greater than 55.
    /// </summary>
    private void UpdateVoiceChatTime()
    {
        if (mVoiceChatting == false)
            return;

        mVoiceChatTime += Time.unscaledDeltaTime;
        int secondTime = (int)mVoiceChatTime;
        if (secondTime > 0 && secondTime != mLastSecondTime)
        {
            mLastSecondTime = secondTime;

            // Past the cap, a two-button dialog opens. Its positive button calls UploadRecord and
            // its negative button ends the upload. Counting stops without hiding the overlay, and
            // the recorder is stopped with false as the first argument instead of true.
            if (mLastSecondTime > GetVoiceChatMaxSecondTime())
            {
                SystemDialogData
                    .Create(
                        M2Util.OutputStringFormat(
                            M2StrID.PAGE_CHAT_FAILED_VOICERECORD_MAXTIME, GetVoiceChatMaxSecondTime()),
                        DialogButtonType.TWO_BUTTON)
                    .SetPositiveListener(obj =>
                    {
                        VoiceInfoLabel.text = M2Util.OutputString(M2StrID.PAGE_CHAT_UPLOADING_INFO, StringType.UI,
                            true);
                        VoiceMgr.Instance.UploadRecord();
                    }).SetNegativeListener(obj2 => { this.EndVoiceUpload(); }).Show();

                ForceCancelVoiceRecording(false);
                VoiceMgr.Instance.StopRecord(false, mVoiceUploadDelegate, GuildTab.Value);
            }
            else
            {
                VoiceRecordingLabel.text = M2Util.OutputStringFormat(
                    M2StrID.PAGE_CHAT_RECORDING_TIME, mLastSecondTime,
                    GetVoiceChatMaxSecondTime()
                );
            }
        }
    }

    /// <summary>
    /// Used both as the label's maximum and as the cutoff in UpdateVoiceChatTime.
    /// </summary>
    private int GetVoiceChatMaxSecondTime()
    {
        return 55; //스펙 55초 제한
    }

    /// <summary>
    /// Stops the timer. With endUpload true it also unlocks the button and hides the overlay. The
    /// timeout path passes false so the overlay stays up while its dialog is open.
    /// </summary>
    private void ForceCancelVoiceRecording(bool endUpload = true)
    {
        mVoiceChatting = false;
        if (endUpload)
        {
            EndVoiceUpload();
        }
    }

    /// <summary>
    /// Public because it is also reached through mVoiceUploadDelegate. It unlocks the record
    /// button, hides the overlay and refreshes the top bar, which was updated when the overlay
    /// appeared.
    /// </summary>
    public void EndVoiceUpload()
    {
        RestrictRecordingInput(false);
        VoiceRecordingRoot.SetActive(false);
        M2.UI.UpdateTopBarVisible();
    }

    #endregion

    #region Tab

    /// <summary>
    /// NORMAL_TAB has no case and whisper DELETE mode matches no branch, so both get an empty
    /// title. In a whisper conversation the title is formatted with mCurrentPcName.
    /// </summary>
    private string GetTitleLabel()
    {
        string result = string.Empty;
        switch (TabType)
        {
            case UIChattingTabType.ALL_TAB:
                result = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_ALL, StringType.UI, true);
                break;
            case UIChattingTabType.OUTPOST_TAB:
                result = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_OUTPOST, StringType.UI, true);
                break;
            case UIChattingTabType.GUILD_TAB:
                result = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_GUILD, StringType.UI, true);
                break;
            case UIChattingTabType.WHISPER_TAB:
                if (ChatInfoType == UIChatInfoType.LIST)
                {
                    result = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_WHISPER, StringType.UI, true);
                }
                else if (ChatInfoType == UIChatInfoType.NORMAL)
                {
                    result = M2Util.OutputStringFormat(
                        M2StrID.PAGE_CHATTING_LABEL_WHISPER, this.mCurrentPcName);
                }

                break;
            case UIChattingTabType.BEN_TAB:
                result = M2Util.OutputString(M2StrID.PAGE_CHATTING_LABEL_TAB_BEN, StringType.UI, true);
                break;
        }

        return result;
    }

    /// <summary>
    /// Voice needs microphone permission, a voice chat connection, and either the normal tab or the
    /// outpost tab.
    /// </summary>
    private bool IsAvailableVoiceMode()
    {
        return
            VoiceMgr.Instance.PermissionGranted &&
            VoiceMgr.Instance.ConnectedVoiceChat &&
            (TabType == UIChattingTabType.NORMAL_TAB || TabType == UIChattingTabType.OUTPOST_TAB);
    }


    /// <summary>
    /// Every tab click resets the mode: most tabs open in NORMAL mode, while the whisper and block
    /// tabs open in LIST mode.
    /// </summary>
    public void OnClickAllTab(GameObject obj)
    {
        UpdateUI(UIChattingTabType.ALL_TAB, UIChatInfoType.NORMAL);
    }

    public void OnClickNormalTab(GameObject obj)
    {
        UpdateUI(UIChattingTabType.NORMAL_TAB, UIChatInfoType.NORMAL);
    }

    public void OnClickOutPostTab(GameObject obj)
    {
        UpdateUI(UIChattingTabType.OUTPOST_TAB, UIChatInfoType.NORMAL);
    }

    public void OnClickGuildTab(GameObject obj)
    {
        UpdateUI(UIChattingTabType.GUILD_TAB, UIChatInfoType.NORMAL);
        // The new-guild-chat flag is cleared only after the guild view has been rebuilt.
        IndicatorMgr.Instance.SetNewGuildChat(false);
    }

    public void OnClickWhisperTab(GameObject obj)
    {
        UpdateUI(UIChattingTabType.WHISPER_TAB, UIChatInfoType.LIST);
        // After the list is shown, the current whisper count is checked against the maximum and a
        // message is displayed if needed.
        ChattingHelper.CheckMaxWhisperCount(
            Player.Instance.GetCurrentChatWhisperCount(), showMessage: true);
    }

    public void OnClickBenTab(GameObject obj)
    {
        UpdateUI(UIChattingTabType.BEN_TAB, UIChatInfoType.LIST);
    }

    #endregion

    #region Click

    /// <summary>
    /// Ignored outside the whisper tab and in delete mode, so tapping a row while deleting doesn't
    /// open a conversation. The clicked object must carry ChatUserInfoBundleData.
    /// </summary>
    public void OnClickWhisper(GameObject obj)
    {
        if (!WhisperTab.Value || ChatInfoType == UIChatInfoType.DELETE) return;

        var userInfo = obj.GetComponent<ChatUserInfoBundleData>();
        if (userInfo != null)
        {
            SetPcDbId(userInfo.PcDbId);
            SetPcName(userInfo.PcName);
            UpdateUI(UIChattingTabType.WHISPER_TAB, UIChatInfoType.NORMAL);
            IndicatorMgr.Instance.RefreshNewWhisperChat();
        }
    }

    /// <summary>
    /// Removing a whisper partner sends a request, and the list is rebuilt when
    /// FC_DeleteWhisperUserAns succeeds. Unblocking is done locally and the view is rebuilt at
    /// once. The parent lookup allows the click to come from a child of the row.
    /// </summary>
    public void OnClickUserDelete(GameObject obj)
    {
        if (TabType == UIChattingTabType.WHISPER_TAB)
        {
            var userInfo = obj.GetComponentInParent<ChatUserInfoBundleData>();
            if (userInfo != null)
            {
                CFDeleteWhisperUserReqPacket packet = new CFDeleteWhisperUserReqPacket();
                packet.PcId = Player.Instance.PcDbId;
                packet.TargetPcId = userInfo.PcDbId;
                GFrontServer.Instance.Send(packet);
            }
        }
        else if (TabType == UIChattingTabType.BEN_TAB)
        {
            var userInfo = obj.GetComponentInParent<ChatUserInfoBundleData>();
            if (userInfo != null)
            {
                Player.Instance.RemoveBlockUser(userInfo.PcDbId);
                UpdateUI();
            }
        }
    }

    /// <summary>
    /// Leaves the conversation, clears the whisper target and the player's whisper data (called
    /// with true), and returns to the partner list.
    /// </summary>
    public void OnClickExit(GameObject obj)
    {
        SetPcDbId(0);
        SetPcName(string.Empty);
        Player.Instance.ClearChatWhisperData(true);
        UpdateUI(TabType, UIChatInfoType.LIST);
    }

    /// <summary>
    /// Opens the whisper page on top of this one, and only while the whisper tab is active.
    /// </summary>
    void OnClickAdd(GameObject obj)
    {
        if (TabType == UIChattingTabType.WHISPER_TAB)
        {
            M2.UI.PushAdditivePage(UIPageKind.Page_NewWhisper, null);
        }
    }

    void OnClickDelete(GameObject obj)
    {
        this.UpdateUI(TabType, UIChatInfoType.DELETE);
    }
    #endregion

    #region GuildPromotion

    /// <summary>
    /// Shown only on the normal tab, and only when the caller passes true; UpdateChatUI passes true
    /// for the guild lord.
    /// </summary>
    private void ShowGuildPromotionButton(bool show)
    {
        // 글로벌 채널에서만 홍보 버튼이 보여집니다(feature#102893)
        this.GuildPromotionListener.gameObject.SetActive(NormalTab.Value && show);
    }

    /// <summary>
    /// Does nothing while the button is hidden. Once the cooldown passes, the icon is restored and
    /// the button re-enabled; for example, pressed at 100.0 with a 30-second cooldown, it unlocks
    /// after 130.0.
    /// </summary>
    private void UpdateGuildPromotionTime()
    {
        if (!GuildPromotionListener.gameObject.activeSelf)
        {
            return;
        }

        if (Time.unscaledTime > mNextGuildPromotionTime)
        {
            GuildPromotionIcon.color = Color.white;
            GUIHelper.UpdateButtonEnable(GuildPromotionListener, true);
        }
    }

    /// <summary>
    /// The cooldown starts before the broadcast is sent. The cast to int drops any fraction of the
    /// configured cooldown.
    /// </summary>
    private void TryGuildPromotion()
    {
        if (ChattingHelper.UseReconnectPacket())
        {
            GFrontServer.Instance.ShowReconnect();
            UpdateUI();
            return;
        }

        if (!Player.Instance.IsSendChatRetryTime(true))
        {
            return;
        }

        mNextGuildPromotionTime = Time.unscaledTime + (int)M2SharedConfig.Instance.GUILD_PROMOTION_COOL_TIME;
        GuildPromotionIcon.color = Color.gray;
        GUIHelper.UpdateButtonEnable(GuildPromotionListener, false);

        ChattingHelper.SendBroadCastGuildPromotionData(Player.Instance.GuildId, Player.Instance.GuildName);
    }

    #endregion

    /// <summary>
    /// Non-numeric input sends nothing. In both cases the field is cleared and shows the current
    /// channel until the server's answer reaches ChannelChangePacketHandler. The request goes to
    /// the game server, unlike messages, which go to the front server.
    /// </summary>
    private void TryChangeChannel()
    {
        // 채팅 서버로 채널변경을 요청합니다.
        if (ChattingHelper.UseReconnectPacket())
        {
            GFrontServer.Instance.ShowReconnect();
            UpdateUI(UIChattingTabType.NORMAL_TAB, UIChatInfoType.NORMAL); // 메인 화면으로 돌아간다.
            return;
        }

        int channel = 0;
        if (int.TryParse(ChannelInput.value, out channel))
        {
            CGChangePublicChannelReqPacket packet = new CGChangePublicChannelReqPacket();
            packet.Channel = channel;
            GGameServer.Instance.Send(packet);
        }

        this.UpdateChannel();
    }

    /// <summary>
    /// Empty input is ignored. After the reconnect, restriction and retry checks, a packet is built
    /// by tab. The all and block tabs send nothing but still clear the input.
    /// </summary>
    private void TrySendMessage()
    {
        if (string.IsNullOrEmpty(ChatInput.value))
            return;

        // 채팅 서버로 패킷을 보냅니다.
        if (ChattingHelper.UseReconnectPacket())
        {
            GFrontServer.Instance.ShowReconnect();
            UpdateUI();
            return;
        }

        // As with voice, chat restrictions are not checked in the guild tab.
        if (!GuildTab.Value && Player.Instance.CheckChatRestrictLevel(SytaVia.ChattingType.NORMAL, true))
        {
            return;
        }


        if (!Player.Instance.IsSendChatRetryTime(true))
        {
            return;
        }

        // The class id and level of the deck's main character are attached to channel messages.
        PcClassData classData = Player.Instance.GetDeckMainPcClassData();
        switch (TabType)
        {
            case UIChattingTabType.NORMAL_TAB:
            case UIChattingTabType.OUTPOST_TAB:
            case UIChattingTabType.GUILD_TAB:
                CFSendMessageReqPacket chatPacket = new CFSendMessageReqPacket();
                chatPacket.ChatType = ChattingHelper.ConvertChatChannelType(TabType);
                chatPacket.Type = ChattingType.NORMAL;
                // The text passes through ReplaceMessage with the player's admin info before it is
                // sent.
                chatPacket.Message = ChattingHelper.ReplaceMessage(ChatInput.value, Player.Instance.AdminInfo);
                chatPacket.VipLevel = (short)Player.Instance.VipLevel;
                chatPacket.ClassId = classData.ClassId;
                chatPacket.Level = (short)classData.Level;
                GFrontServer.Instance.Send(chatPacket);
                break;
            case UIChattingTabType.WHISPER_TAB:
                CFSendMessageToUserReqPacket whisperPacket = new CFSendMessageToUserReqPacket();
                whisperPacket.Message = ChattingHelper.ReplaceMessage(ChatInput.value, Player.Instance.AdminInfo);
                // A whisper goes to the partner chosen in OnClickWhisper, OnPostEnable or the
                // search answer.
                whisperPacket.TargetPcId = CurrentPcDbId;
                GFrontServer.Instance.Send(whisperPacket);
                break;
        }

        ChatInput.value = string.Empty;
    }

    #region 길드 관련 패킷
    /// <summary>
    /// On success, guild-only controls are hidden and a reader in the guild tab is moved to the all
    /// tab. UpdateTab then recomputes GuildTab.Enable from Player.Instance.GuildName, so the value
    /// set here lasts only until that call.
    /// </summary>
    public void GuildDismissAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildDismissAnsPacket packet = recvedPacket as GCGuildDismissAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            this.ShowGuildPromotionButton(false);
            GuildTab.Enable = false;
            if (TabType == UIChattingTabType.GUILD_TAB)
            {
                UpdateUI(UIChattingTabType.ALL_TAB, UIChatInfoType.NORMAL);
            }
            else
            {
                UpdateUI();
            }
        }
    }

    /// <summary>
    /// Rebuilds only when the incoming channel matches the open tab, or when the all tab is open.
    /// The rebuild jumps back to the newest row.
    /// </summary>
    void FC_SendMessageArrayNotifyPacketHandler(PacketBase recvedPacket)
    {
        FCSendMessageArrayNotifyPacket packet = recvedPacket as FCSendMessageArrayNotifyPacket;
        if (TabType == UIChattingTabType.ALL_TAB ||
            packet.ChatUserInfo.ChatType == ChattingHelper.ConvertChatChannelType(TabType))
        {
            UpdateChatUI();
        }
    }

    /// <summary>
    /// In the partner list a full rebuild runs. In a conversation only the chat area is rebuilt.
    /// The two ifs can't both fire, because UpdateUI keeps ChatInfoType as LIST.
    /// </summary>
    void FC_SendMessageToUserNotifyPacketHandler(PacketBase recvedPacket)
    {
        FCSendMessageToUserNotifyPacket packet = recvedPacket as FCSendMessageToUserNotifyPacket;
        if (TabType == UIChattingTabType.WHISPER_TAB)
        {
            if (ChatInfoType == UIChatInfoType.LIST)
            {
                UpdateUI();
            }
            if (ChatInfoType == UIChatInfoType.NORMAL)
            {
                UpdateChatUI();
            }
        }
    }

    /// <summary>
    /// Returns to the normal tab whatever the answer contains, so the new channel label is shown.
    /// </summary>
    void ChannelChangePacketHandler(PacketBase recvedPacket)
    {
        UpdateUI(UIChattingTabType.NORMAL_TAB, UIChatInfoType.NORMAL);
    }

    void LoginAnsNotifyPacketHandler(PacketBase recvedPacket)
    {
        UpdateUI();
    }

    /// <summary>
    /// Only a successful front-server login rebuilds the page.
    /// </summary>
    void FC_LoginAnsPacketHandler(PacketBase recvedPacket)
    {
        FCLoginAnsPacket packet = recvedPacket as FCLoginAnsPacket;
        if (ContentsErrorCode.SUCCESS == packet.ErrorCode)
        {
            UpdateUI();
        }
    }

    /// <summary>
    /// Only enables the tab; the page is not rebuilt here.
    /// </summary>
    void GuildJoinAcceptedNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCGuildJoinAcceptedNotifyPacket packet = recvedPacket as GCGuildJoinAcceptedNotifyPacket;
        GuildTab.Enable = true;
    }

    /// <summary>
    /// Like the dismiss and leave handlers, but this one runs without checking an error code.
    /// </summary>
    void GuildKickedNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCGuildKickedNotifyPacket packet = recvedPacket as GCGuildKickedNotifyPacket;
        GuildTab.Enable = false;
        if (TabType == UIChattingTabType.GUILD_TAB)
        {
            UpdateUI(UIChattingTabType.ALL_TAB, UIChatInfoType.NORMAL);
        }
        else
        {
            UpdateUI();
        }
    }

    public void GuildLeaveAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildLeaveAnsPacket packet = recvedPacket as GCGuildLeaveAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            GuildTab.Enable = false;
            if (TabType == UIChattingTabType.GUILD_TAB)
            {
                UpdateUI(UIChattingTabType.ALL_TAB, UIChatInfoType.NORMAL);
            }
            else
            {
                UpdateUI();
            }
        }
    }

    void GuildGetInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGuildGetInfoAnsPacket packet = recvedPacket as GCGuildGetInfoAnsPacket;
        if (ContentsErrorCode.SUCCESS == packet.ErrorCode)
        {
            GuildInfo guildInfo = new GuildInfo(packet.Info);
            guildInfo.SetGuildInfoServerData(packet.Rank, packet.GuildIntro, packet.GuildNotice, packet.SkillValue);

            List<GuildMemberInfo> members = new List<GuildMemberInfo>();
            // A null member list leaves the list empty.
            if (packet.MemberList != null)
            {
                for (int i = 0; i < packet.MemberList.Count; i++)
                {
                    members.Add(new GuildMemberInfo(packet.MemberList[i]));
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Land occupation events only refresh the chat area; tabs and title stay as they are.
    /// </summary>
    void LandEventNotifyPacketHandler(PacketBase recvedPacket)
    {
        this.UpdateChatUI();
    }

    /// <summary>
    /// Only the removal of a chat-kind announcement rebuilds the page.
    /// </summary>
    void RemoveAnnouncementMessagePacketHandler(PacketBase recvedPacket)
    {
        GCRemoveAnnouncementMessagePacket packet = recvedPacket as GCRemoveAnnouncementMessagePacket;
        if (packet.Data.Kind == AnnoucementMessageKind.CHAT)
            UpdateUI();
    }

    /// <summary>
    /// Opens a conversation with the found user only on success and when AdminInfo is 0 or less.
    /// Results with a positive AdminInfo are ignored.
    /// </summary>
    void SearchWhisperUserAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSearchWhisperUserAnsPacket packet = recvedPacket as GCSearchWhisperUserAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS && packet.WhisperChatUserInfo.AdminInfo <= 0)
        {
            SetPcDbId(packet.WhisperChatUserInfo.SenderPcId);
            SetPcName(packet.WhisperChatUserInfo.Sender);
            UpdateUI(UIChattingTabType.WHISPER_TAB, UIChatInfoType.NORMAL);
        }
    }

    /// <summary>
    /// Rebuilds the partner list once the server confirms the removal requested in
    /// OnClickUserDelete.
    /// </summary>
    void FC_DeleteWhisperUserAnsPacketHandler(PacketBase recvedPacket)
    {
        FCDeleteWhisperUserAnsPacket packet = recvedPacket as FCDeleteWhisperUserAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI(UIChattingTabType.WHISPER_TAB, UIChatInfoType.LIST);
        }
    }

    /// <summary>
    /// Maps the visible cell range back to row indices. With an empty ChatDataList the modulo
    /// divides by zero, so read these only when rows exist.
    /// </summary>
    public int StartDataIndex { get { return mActiveCellViewsStartIndex % ChatDataList.Count; } }

    public int EndDataIndex { get { return mActiveCellViewsEndIndex % ChatDataList.Count; } }

    /// <summary>
    /// Installed as the panel's clip-move callback by ResizeScroller. It records the new scroll
    /// position and updates the visible cells.
    /// </summary>
    public void OnMoveCallBack(UIPanel panel)
    {
        if (!mIsInitScrollView)
            return;
        mScrollPosition = ScrollView.transform.localPosition.y;
        RefreshActive();
    }

    /// <summary>
    /// Requires ChatDataList to be non-empty; UpdateChatUI calls it only then. It resets the scroll
    /// position, hides all pool cells, lays the rows out, and jumps to the last row so the newest
    /// message is in view.
    /// </summary>
    private void ResizeScroller()
    {
        mIsInitScrollView = false;
        mScrollPosition = 0;
        ScrollViewPanel.onClipMove = OnMoveCallBack;
        InitCell();
        ChatInfoRoot.SetActive(true);
        ReloadData();
        ReloadData();
        mIsInitScrollView = true;
        JumpToDataIndex(ChatDataList.Count - 1);
    }

    /// <summary>
    /// 데이터 리로드
    /// </summary>
    public void ReloadData()
    {
        RecycleAllCells();
        Resize();
    }

    /// <summary>
    /// Hides every pool widget and clears its indices, whether or not it was active.
    /// </summary>
    private void InitCell()
    {
        for (var i = 0; i < UIChatDatas.Length; i++)
        {
            UIChatDatas[i].DataIndex = 0;
            UIChatDatas[i].CellIndex = 0;
            UIChatDatas[i].Enable = false;
            UIChatDatas[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Always removes the first entry, because RecycleCell deletes the cell from the list being
    /// emptied.
    /// </summary>
    private void RecycleAllCells()
    {
        while (mActiveCellViewList.Count > 0)
        {
            RecycleCell(mActiveCellViewList[0]);
        }

        this.mActiveCellViewsStartIndex = 0;
        this.mActiveCellViewsEndIndex = 0;
    }

    /// <summary>
    /// Marks the cell disabled and hides it through CellViewVisibilityChanged.
    /// </summary>
    private void RecycleCell(ScrollCellView cellView)
    {
        mActiveCellViewList.Remove(cellView);
        cellView.DataIndex = 0;
        cellView.CellIndex = 0;
        cellView.Enable = false;
        CellViewVisibilityChanged(cellView);
    }

    /// <summary>
    /// The container height is the last running offset, so at least one row must exist or the index
    /// becomes -1.
    /// </summary>
    private void Resize()
    {
        var scrollPosition = this.mScrollPosition;

        CellViewSizeArray.Clear();
        AddCellViewSizes();
        CalculateCellViewOffsets();

        Container.SetDimensions(Container.width, (int)CellViewOffsetArray[CellViewOffsetArray.Count - 1]);
        ResetVisibleCellViews();
    }

    /// <summary>
    /// Recycles active cells outside the new range and keeps the others. Missing cells are then
    /// added before the first kept cell and after the last kept cell. Example: range 3..7 with 4
    /// and 5 kept adds 3, then 6 and 7.
    /// </summary>
    private void ResetVisibleCellViews()
    {
        int startCellViewIndex;
        int endCellViewIndex;
        CalculateCurrentActiveCellRange(out startCellViewIndex, out endCellViewIndex);

        var i = 0;
        var alreadyHasCells = new List<int>();
        while (i < mActiveCellViewList.Count)
        {
            if (mActiveCellViewList[i].CellIndex < startCellViewIndex ||
                mActiveCellViewList[i].CellIndex > endCellViewIndex)
            {
                RecycleCell(mActiveCellViewList[i]);
            }
            else
            {
                alreadyHasCells.Add(mActiveCellViewList[i].CellIndex);
                i++;
            }
        }

        if (alreadyHasCells.Count == 0)
        {
            i = startCellViewIndex;
            while (i <= endCellViewIndex)
            {
                AddCellView(i);
                i++;
            }
        }
        else
        {
            i = endCellViewIndex;
            while (i >= startCellViewIndex)
            {
                if (i < alreadyHasCells[0])
                {
                    AddCellView(i);
                }

                i--;
            }

            i = startCellViewIndex;
            while (i <= endCellViewIndex)
            {
                if (i > alreadyHasCells[alreadyHasCells.Count - 1])
                {
                    AddCellView(i);
                }

                i++;
            }
        }

        this.mActiveCellViewsStartIndex = startCellViewIndex;
        this.mActiveCellViewsEndIndex = endCellViewIndex;
    }

    /// <summary>
    /// The cell index wraps onto a row by modulo. The cell's y is minus the sum of all earlier
    /// heights; with sizes 40 and 60, row 2 sits at -100 and row 0 at 0.
    /// </summary>
    private void AddCellView(int cellIndex)
    {
        if (ChatDataList.Count == 0)
        {
            return;
        }

        var dataIndex = cellIndex % ChatDataList.Count;
        ScrollCellView cellView = GetCellView(dataIndex, cellIndex);

        if (cellView == null)
        {
            return;
        }
        cellView.CellIndex = cellIndex;
        cellView.DataIndex = dataIndex;
        cellView.Enable = true;
        cellView.transform.localScale = Vector3.one;
        var position = GetCellViewPosition(dataIndex - 1);
        cellView.transform.localPosition = new Vector3(cellView.transform.localPosition.x, position, cellView.transform.localPosition.z);
        // GetCellView picks pool widgets by cell index modulo the pool size, so the chosen widget
        // may already be in the active list.
        if (!mActiveCellViewList.Contains(cellView))
        {
            mActiveCellViewList.Add(cellView);
            CellViewVisibilityChanged(cellView);
        }
    }

    /// <summary>
    /// Sums heights 0 through index and negates the total, because rows stack downward. An index of
    /// -1 gives 0 for the first row.
    /// </summary>
    private float GetCellViewPosition(int index)
    {
        float offset = 0;
        if (index >= 0)
        {
            for (var i = 0; i <= index; i++)
            {
                offset -= CellViewSizeArray[i];
            }
        }

        return offset;
    }

    /// <summary>
    /// Assumes every pool cell is a ChatBundleData. An enabled cell is rebound to its row before it
    /// is shown.
    /// </summary>
    private void CellViewVisibilityChanged(ScrollCellView cellView)
    {
        ChatBundleData cell = cellView as ChatBundleData;
        if (cellView.Enable)
        {
            cell.SetData(ChatDataList[cellView.DataIndex]);
            cellView.gameObject.SetActive(true);
        }
        else
        {
            cellView.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Appends one height per row and returns the total height of all rows.
    /// </summary>
    private float AddCellViewSizes()
    {
        var currentPosition = 0f;
        for (int i = 0; i < ChatDataList.Count; i++)
        {
            this.CellViewSizeArray.Add(GetCellViewSize(i));
            currentPosition += CellViewSizeArray[CellViewSizeArray.Count - 1];
        }

        return currentPosition;
    }

    /// <summary>
    /// Running sum of heights: each entry is the bottom edge of its row, so the last entry is the
    /// full content height.
    /// </summary>
    private void CalculateCellViewOffsets()
    {
        this.CellViewOffsetArray.Clear();

        float offset = 0;
        for (int i = 0; i < CellViewSizeArray.Count; i++)
        {
            offset += CellViewSizeArray[i];
            CellViewOffsetArray.Add(offset);
        }
    }

    /// <summary>
    /// Rebuilds the visible cells only when the visible range has changed since the last pass.
    /// </summary>
    private void RefreshActive()
    {
        int startIndex;
        int endIndex;
        CalculateCurrentActiveCellRange(out startIndex, out endIndex);

        if (startIndex == this.mActiveCellViewsStartIndex && endIndex == this.mActiveCellViewsEndIndex)
        {
            return;
        }

        ResetVisibleCellViews();
    }

    /// <summary>
    /// The visible window runs from the scroll position down by one panel height; each end is
    /// mapped to a row.
    /// </summary>
    private void CalculateCurrentActiveCellRange(out int startIndex, out int endIndex)
    {
        startIndex = 0;
        endIndex = 0;

        var layoutStart = this.mScrollPosition;
        var layoutEnd = this.mScrollPosition + this.ScrollViewPanel.height;

        startIndex = GetCellViewIndexAtPosition(layoutStart);
        endIndex = GetCellViewIndexAtPosition(layoutEnd);
    }

    private int GetCellViewIndexAtPosition(float position)
    {
        return GetCellIndexAtPosition(position, 0, ChatDataList.Count - 1);
    }

    /// <summary>
    /// Binary search for the first row whose bottom edge is at or past the position. Positions
    /// beyond the content clamp to the last row. With offsets 40, 100, 150: position 70 gives row
    /// 1, and position 200 gives row 2.
    /// </summary>
    private int GetCellIndexAtPosition(float position, int startIndex, int endIndex)
    {
        if (startIndex >= endIndex)
        {
            return startIndex;
        }

        var mid = (startIndex + endIndex) / 2;
        if (CellViewOffsetArray[mid] >= position)
        {
            return GetCellIndexAtPosition(position, startIndex, mid);
        }
        else
        {
            return GetCellIndexAtPosition(position, mid + 1, endIndex);
        }
    }

    /// <summary>
    /// Does nothing when all rows fit in the panel. Otherwise it scrolls so the row's top is at the
    /// window top, but never past the bottom. Example: container 1000, panel 300, last row starting
    /// at 950 leaves 50 below, which is less than 300, so the position becomes 700.
    /// </summary>
    public void JumpToDataIndex(int dataIndex)
    {
        if (ScrollViewPanel.height > Container.height)
        {
            return;
        }

        var position = GetScrollPositionForDataIndex(dataIndex);
        position = Mathf.Clamp(position, 0, GetScrollPositionForCellViewIndex(CellViewSizeArray.Count - 1));

        var containerPosition = Container.height - position;

        if (ScrollViewPanel.height > containerPosition)
        {
            containerPosition = Container.height - ScrollViewPanel.height;
        }
        else
        {
            containerPosition = position;
        }

        mScrollPosition = containerPosition;
        ScrollView.transform.localPosition = new Vector3(ScrollView.transform.localPosition.x,
            mScrollPosition, ScrollView.transform.localPosition.z);
        // The clip offset must mirror the transform's y, or the clipping region drifts away from
        // the moved content.
        ScrollViewPanel.clipOffset = new Vector2(ScrollViewPanel.clipOffset.x, -mScrollPosition);
        ScrollViewPanel.UpdateAnchors();

        RefreshActive();
    }

    public float GetScrollPositionForDataIndex(int dataIndex)
    {
        return this.GetScrollPositionForCellViewIndex(dataIndex);
    }

    /// <summary>
    /// A row's top edge is the previous row's bottom edge; row 0 starts at 0. Indices past the end
    /// return the top of the last row.
    /// </summary>
    public float GetScrollPositionForCellViewIndex(int cellViewIndex)
    {
        if (ChatDataList.Count == 0)
            return 0;

        if (cellViewIndex == 0)
        {
            return 0;
        }
        else if (cellViewIndex < CellViewOffsetArray.Count)
        {
            return CellViewOffsetArray[cellViewIndex - 1];
        }
        else
        {
            return CellViewOffsetArray[CellViewOffsetArray.Count - 2];
        }
    }

    /// <summary>
    /// Reads the height stored on the row; rows built in UpdateChatUI start at 0.
    /// </summary>
    public float GetCellViewSize(int dataIndex)
    {
        return ChatDataList[dataIndex].ViewSize;
    }

    /// <summary>
    /// Picks a pool widget by cell index modulo the pool size (cell 23 with 10 widgets uses widget
    /// 3) and binds the row to it. If more rows are visible than the pool holds, two rows share one
    /// widget.
    /// </summary>
    public ScrollCellView GetCellView(int dataIndex, int cellIndex)
    {
        if (cellIndex >= UIChatDatas.Length)
            cellIndex = cellIndex % UIChatDatas.Length;

        UIChatDatas[cellIndex].SetData(ChatDataList[dataIndex]);

        return UIChatDatas[cellIndex];
    }

    /// <summary>
    /// Pairs a chat entry with its display height. SetViewSize allows the height to be changed
    /// after construction.
    /// </summary>
    public class UIChatData
    {
        public BaseChatData ChatData { get; private set; }
        public float ViewSize { get; private set; }
        public UIChatData(BaseChatData chatData, float viewSize)
        {
            ChatData = chatData;
            SetViewSize(viewSize);
        }

        public void SetViewSize(float size)
        {
            ViewSize = size;
        }
    }
}
