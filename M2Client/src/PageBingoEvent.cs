/*
 * Runs the bingo event page: a bingo board, an accumulated-reward tab and a quest tab, plus one of
 * two bottom panels. While the board is incomplete, the running panel offers pick and random
 * tickets; once every mark is complete, the calculate panel trades random tickets for a reward
 * item. On enable the page selects the reward tab and runs CheckSequence, which makes sure the
 * bingo info table is current and then requests event data, the quest list or a refresh from the
 * server. Server answers come back through handlers registered in Awake. Successful answers mostly
 * call UpdateUI, which redraws everything from Player.Instance. Two error codes either restart
 * CheckSequence or close the page.
 */
using System.Collections.Generic;
using UnityEngine;
using M2;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;

public class PageBingoEvent : PageViewWithPageWindow
{
    /// <summary>
    /// The non-negative values double as indexes into Tabs and TabsIndicator (ACCREWARD is 0, QUEST
    /// is 1); NONE is used here only as the starting value of mCurrentTab.
    /// </summary>
    public enum TapType
    {
        NONE = -1,
        ACCREWARD,
        QUEST,
    }

    /// <summary>
    /// In the calculate panel, SourceSlot shows the ticket cost and ChangeSlot shows the reward
    /// item; both are taken from the UI pool on demand.
    /// </summary>
    private UISlot mSourceSlot;
    private UISlot mChangeSlot;

	public UIIndicator[]				TabsIndicator;
	public UITab[]						Tabs;

	public UIBingoEventTable			BingoTable;

    public UIBingoAccumulateReward      BingoAccReward;
    public UIBingoEventQuest            BingoQuest;

    /// <summary>
    /// Starting at NONE means the first ChangeTab call from OnPostEnable is never rejected as
    /// reselecting the current tab.
    /// </summary>
    PageBingoEvent.TapType		        mCurrentTab = PageBingoEvent.TapType.NONE;

    public UIPoint                      BingoRandomPoint;

    public GameObject                   RunningRoot;

    public UIPoint                      BingoPickPoint;
    public UIGoodsPointButton           BingoPickButton;
    public UIGoodsPointButton           BingoRandomButton;

    public GameObject                   CalculateRoot;
    public UIGoodsPointButton           CalculateButton;
    public GameObject                   SourceItemSlotRoot;
    public GameObject                   ChangeItemSlotRoot;

    public UILabel BingoEventPeriodLabel;

    /// <summary>
    /// If the field is still null, SetPool is called; because SetPool fills both slot fields,
    /// reading either getter also prepares the other slot.
    /// </summary>
    public UISlot SourceSlot 
    {
        get
        {
            if (mSourceSlot == null)
                SetPool();
            return mSourceSlot;
        }
    }
    
    public UISlot ChangeSlot 
    {
        get
        {
            if (mChangeSlot == null)
                SetPool();
            return mChangeSlot;
        }
    }

    /// <summary>
    /// The listeners are set through the getters after both fields are assigned, so they return the
    /// pooled slots; both slots route presses to the tooltip handler OnChangeRewardPressed.
    /// </summary>
    public override void SetPool()
    {
        base.SetPool();
        UIMgr.Instance.SetPool(ref mSourceSlot, this, SourceItemSlotRoot);
        UIMgr.Instance.SetPool(ref mChangeSlot, this, ChangeItemSlotRoot);
        SourceSlot.Listener.onPress = OnChangeRewardPressed;
        ChangeSlot.Listener.onPress = OnChangeRewardPressed;
    }

    /// <summary>
    /// Clears both slot fields back through the pool; the next getter access pools them again.
    /// </summary>
    public override void FreePool()
    {
        base.FreePool();
        UIMgr.FreePool(ref mSourceSlot);
        UIMgr.FreePool(ref mChangeSlot);
    }

	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString( M2StrID.BINGO_EVENT_TITLE, StringType.UI );
		}
	}

    public override UIWebHelpKind[] WebHelpKind
    {
        get { return new UIWebHelpKind[1] { UIWebHelpKind.GUIDE_BINGO_01 }; }
    }

	/// <summary>
	/// Each read returns a new delegate that pops this page from the additive page stack;
	/// ProcessContentsErrorCode also invokes it when the event has ended.
	/// </summary>
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return delegate(GameObject go) 
			{ 
				M2.UI.PopAdditivePage(GetPageKind()); 
			};
		}
	}

	public override UIPageKind GetPageKind() 
    {
        return UIPageKind.Page_BingoEvent; 
    }

	/// <summary>
	/// Redraws with a scroll reset only when this page is the current additive page; changes to
	/// other pages are ignored.
	/// </summary>
	public override void OnChangePage(UIPageKind pageKind) 
    {
		if (M2.UI.GetCurrentAdditivePageKind() == GetPageKind())
        {
			UpdateUI(true);
        }
	}

    /// <summary>
    /// The tab is selected before the data check, so mCurrentTab is valid by the time a server
    /// answer triggers UpdateUI and UpdateTabUI.
    /// </summary>
    public override void OnPostEnable()
    {
        ChangeTab(TapType.ACCREWARD);
        CheckSequence();
    }

	/// <summary>
	/// Cached bingo web textures are dropped on disable, and the bingo event indicator is
	/// recomputed outside the page.
	/// </summary>
	public override void OnPostDisable()
	{
		BingoTable.OnPostDisable();
 
		GUIHelper.ClearWebTextureDic(GUIHelper.WebTextureType.BingoEvent);
		IndicatorMgr.Instance.UpdateBingoEventEnable();
	}

    /// <summary>
    /// CheckBingoData always runs against the latest bingo info table: either at once, or as the
    /// callback after the table update finishes.
    /// </summary>
    private void CheckSequence()
    {
        if (TableDataMgr.Instance.IsLatestData(InfoTableType.BINGO_EVENT))
            CheckBingoData();
        else
        {
            TableDataMgr.Instance.UpdateInfoTable(
                InfoTableType.BINGO_EVENT, () => CheckBingoData());
        }
    }

    /// <summary>
    /// Two branches. On a first load, event data is requested only when the local bingo list is
    /// empty, and the quest list only when there are zero bingo daily quests. On a refresh, cached
    /// textures are cleared and a refresh for the current event id is sent; its answer handler then
    /// requests the quest list. If neither condition holds, nothing is sent.
    /// </summary>
    private void CheckBingoData()
    {
        if (Player.Instance.NeedRequestBingoEventData())
        {
            Player.Instance.UpdateBingoEventId();
            if (Player.Instance.BingoDataList.Count == 0)
            {
                CGBingoEventDataReqPacket req = new CGBingoEventDataReqPacket();
                GGameServer.Instance.Send(req);
            }
            if (Player.Instance.GetDailyQuestCount(QuestType.BINGO) == 0)
            {
                CGRequestBingoQuestListReqPacket req = new CGRequestBingoQuestListReqPacket();
                GGameServer.Instance.Send(req);
            }
        }
        else if (Player.Instance.NeedRefreshBingoEventData())
        {
            // The event id is updated before it is copied into the request, so the refresh carries
            // the new id.
            Player.Instance.UpdateBingoEventId();
            GUIHelper.ClearWebTextureDic(GUIHelper.WebTextureType.BingoEvent);
            CGRefreshBingoEventDataReqPacket req = new CGRefreshBingoEventDataReqPacket();
            req.EventId = Player.Instance.BingoEventId;
            GGameServer.Instance.Send(req);
        }
    }
    
    /// <summary>
    /// Binds nine server answers to this component, wires both tabs and the three ticket buttons,
    /// and initializes the board once for the page's lifetime.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UseBingoPickTicketAnsPacketId, UseBingoPickTicketAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UseBingoRandomTicketAnsPacketId, UseBingoRandomTicketAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_BingoRewardAnsPacketId, BingoRewardAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RefreshBingoEventDataAnsPacketId, RefreshBingoEventDataAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_RequestBingoQuestListAnsPacketId, RequestBingoQuestListAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ReceiveManyRewardAnsPacketId, ReceiveManyRewardAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ReadMailTabAllAnsPacketId, ReadMailTabAllAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateQuestObjectiveCountAnsPacketId, UpdateQuestObjectiveCountAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_AdminCommandAnsPacketId, AdminCommandAnsPacketHandler);

        InitTab(TapType.ACCREWARD);
        InitTab(TapType.QUEST);

        BingoPickButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        BingoPickButton.SetLabel(M2StrID.BINGO_TARGET_SELECT);
        BingoPickButton.SetOnClickEventListener(OnClickBingoPick);

        BingoRandomButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        BingoRandomButton.SetLabel(M2StrID.BINGO_RANDOM_SELECT);
        BingoRandomButton.SetOnClickEventListener(OnClickRandomPick);

        CalculateButton.Init(UIGoodsPointButton.LabelType.POINTLABEL);
        CalculateButton.SetLabel(M2StrID.BINGO_CACULATE);
        CalculateButton.SetOnClickEventListener(OnClickCaculate);

		BingoTable.Init();
	}

    /// <summary>
    /// The lambda captures type, so each tab switches to its own view; UpdateTabUI runs only when
    /// ChangeTab reports a real change, so clicking the active tab does nothing.
    /// </summary>
    void InitTab(PageBingoEvent.TapType type)
	{
		Tabs[(int)type].EventListener.onClick =
			(GameObject obj) =>
			{
				if (ChangeTab(type))
					UpdateTabUI(true);
			};
			
        TabsIndicator[(int)type].UpdateIndicatorPos(Tabs[(int)type].EventListener.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
	}

	/// <summary>
	/// Returns false when reselecting the current tab. Tabs[0] and Tabs[1] are hard-coded to match
	/// ACCREWARD and QUEST, so at any time only the selected tab's value and content panel are
	/// active.
	/// </summary>
	bool ChangeTab(PageBingoEvent.TapType type)
	{
		if (type == mCurrentTab)
			return false;

		mCurrentTab = type;

		Tabs[0].Value = mCurrentTab == TapType.ACCREWARD;
		Tabs[1].Value = mCurrentTab == TapType.QUEST;

        BingoAccReward.gameObject.SetActive(Tabs[0].Value);
        BingoQuest.gameObject.SetActive(Tabs[1].Value);

		return true;
	}

    /// <summary>
    /// Chooses the bottom panel from Player.Instance. The calculate panel shows when event info
    /// exists and all marks are complete; otherwise the running panel shows. It then redraws the
    /// board in DISPLAY mode and the active tab.
    /// </summary>
    private void UpdateUI(bool resetScroll)
	{
		int totalBingoRandomTicket = Player.Instance.GetAsset(ItemCategory.BINGO_RANDOM);
		BingoRandomPoint.SetValue(ItemCategory.BINGO_RANDOM
        , M2Util.OutputStringFormat(M2StrID.BINGO_RANDOM_TICKET_DISPLAY, totalBingoRandomTicket), false);

        ICBingoEventInfo currentBingo = Player.Instance.BingoEventInfo;
        if (currentBingo != null)
        {
            PageWindow.SetTitlaLabelInfo(currentBingo.Title);

            var startTime = currentBingo.StartTime.ToLocalTime();
            var endTime = currentBingo.EndTime.ToLocalTime();

            BingoEventPeriodLabel.text = M2Util.OutputStringFormat(M2StrID.BINGO_EVENT_TIME_DESC
                                                                   , startTime.Year, startTime.Month, startTime.Day
                                                                   , endTime.Year, endTime.Month, endTime.Day);
        }
        else
        {
            BingoEventPeriodLabel.text = string.Empty;
        }

		// Without event info, the running panel is always shown, even if the mark check would
		// pass.
		if (currentBingo != null && Player.Instance.IsCompleteAllBingoMark())
		{
            RunningRoot.SetActive(false);
            CalculateRoot.SetActive(true);

			bool isEnoughForCalculating = Player.Instance.CanCalculateBingoReward();
			CalculateButton.SetIndicator(isEnoughForCalculating);

            // Rounds the ticket total down to a whole number of exchanges: with 23 tickets and
            // TicketCount 5, 23 % 5 is 3, so 20 tickets are shown as convertible.
            int changeCount = totalBingoRandomTicket - (totalBingoRandomTicket % currentBingo.TicketCount);
            CalculateButton.SetValue(ItemCategory.BINGO_RANDOM, changeCount);

            GUIHelper.UpdateButtonEnable(CalculateButton.EventListener, isEnoughForCalculating);

            // The source slot shows the first item table entry of the random-ticket category, with
            // TicketCount as its quantity, meaning the cost of one exchange.
            int firstTableId = GItemHelper.GetFirstItemTableIdByCategory(ItemCategory.BINGO_RANDOM);
            Item_Data srcItemData = M2TableDB.Item.GetDataByID(firstTableId);


            SourceSlot.Key = (int)srcItemData.ID;
            SourceSlot.SetItemByItemTableData(srcItemData, currentBingo.TicketCount);

            // The reward item is looked up by name rather than id; the slot key stores its table
            // id for the tooltip.
            string rewardName = currentBingo.CalculateRewardItem.RewardItemId;
            int rewardCount = currentBingo.CalculateRewardItem.RewardAmount;
            Item_Data itemData = M2TableDB.Item.GetDataByNAME(rewardName);

            ChangeSlot.Key = (int)itemData.ID;
            ChangeSlot.SetItemByItemTableData(itemData, rewardCount);
        }
		else
        {
            RunningRoot.SetActive(true);
            CalculateRoot.SetActive(false);

			BingoPickPoint.SetValue(ItemCategory.BINGO_PICK
            , M2Util.OutputStringFormat(M2StrID.BINGO_POINT_DISPLAY, Player.Instance.GetAsset(ItemCategory.BINGO_PICK)), false);

            // Picking needs BINGO_NUMBER_PICK_COUNT pick tickets and the random draw needs one
            // random ticket; each button's indicator and enabled state come from the same check.
            bool isEnoughBingoTicket = Player.Instance.IsEnoughAsset(ItemCategory.BINGO_PICK, (int)M2SharedConfig.Instance.BINGO_NUMBER_PICK_COUNT);
			BingoPickButton.SetIndicator(isEnoughBingoTicket);
			BingoPickButton.SetValue(ItemCategory.BINGO_PICK, (int)M2SharedConfig.Instance.BINGO_NUMBER_PICK_COUNT, true);
			GUIHelper.UpdateButtonEnable(BingoPickButton.EventListener, isEnoughBingoTicket);

            bool isEnoughRandomTicket = Player.Instance.IsEnoughAsset(ItemCategory.BINGO_RANDOM, 1);
            BingoRandomButton.SetIndicator(isEnoughRandomTicket);
            BingoRandomButton.SetValue(ItemCategory.BINGO_RANDOM, 1, true);
            GUIHelper.UpdateButtonEnable(BingoRandomButton.EventListener, isEnoughRandomTicket);
        }

        BingoTable.UpdateUI(UIBingoEventTable.TableMode.DISPLAY);

		UpdateTabUI(resetScroll);
    }

	/// <summary>
	/// The active tab's indicator is hidden, and only the other tab's indicator is recomputed: the
	/// quest tab lights when a bingo daily quest is complete, the reward tab when an accumulated
	/// reward is available. Switching the board back to DISPLAY cancels any pending pick mode.
	/// </summary>
	void UpdateTabUI(bool resetScroll)
	{
        TabsIndicator[(int)mCurrentTab].SetVisible(false);
        if (mCurrentTab == TapType.ACCREWARD)
        {
            TabsIndicator[(int)TapType.QUEST].SetVisible(Player.Instance.HasCompleteDailyQuest(QuestType.BINGO));
            BingoAccReward.UpdateUI(resetScroll);
        }
        else if (mCurrentTab == TapType.QUEST)
        {
            TabsIndicator[(int)TapType.ACCREWARD].SetVisible(Player.Instance.HasAvailableAccumulateReward());
            BingoQuest.UpdateUI(resetScroll);
        }
        
		BingoTable.SwitchTableMode(UIBingoEventTable.TableMode.DISPLAY);
	}

	/// <summary>
	/// The asset check is repeated at click time; this method only puts the board into PICK mode
	/// and sends no packet itself.
	/// </summary>
	void OnClickBingoPick(GameObject go)
	{
		if (!Player.Instance.IsEnoughAsset(ItemCategory.BINGO_PICK, (int)M2SharedConfig.Instance.BINGO_NUMBER_PICK_COUNT))
			return;

		BingoTable.SwitchTableMode(UIBingoEventTable.TableMode.PICK);
	}

    /// <summary>
    /// The board returns to DISPLAY first, so any pick mode is cancelled even when the ticket check
    /// then fails.
    /// </summary>
    void OnClickRandomPick(GameObject go)
    {
        BingoTable.SwitchTableMode(UIBingoEventTable.TableMode.DISPLAY);
        if (Player.Instance.IsEnoughAsset(ItemCategory.BINGO_RANDOM, 1) == false)
            return;

        CGUseBingoRandomTicketReqPacket req = new CGUseBingoRandomTicketReqPacket();
        req.EventId = Player.Instance.BingoEventId;
        GGameServer.Instance.Send(req);
    }

    /// <summary>
    /// With no event info loaded, this reruns the data check instead of sending. Otherwise it needs
    /// all marks complete and at least TicketCount random tickets before sending an ARITHMETIC
    /// reward request, whose answer redraws the page.
    /// </summary>
    void OnClickCaculate(GameObject go)
    {
        if (Player.Instance.BingoEventInfo == null)
        {
            CheckSequence();
            return;
        }

        if (Player.Instance.IsCompleteAllBingoMark() == false)
            return;

        int needCount = Player.Instance.BingoEventInfo.TicketCount;
        if (Player.Instance.IsEnoughAsset(ItemCategory.BINGO_RANDOM, needCount) == false)
            return;

        CGBingoRewardReqPacket req = new CGBingoRewardReqPacket();
        req.EventId = Player.Instance.BingoEventId;
        req.RewardType = BingoRewardType.ARITHMETIC;
        GGameServer.Instance.Send(req);
    }

    /// <summary>
    /// Slot.Key holds the item table id set in UpdateUI, and the tooltip is built from that id.
    /// </summary>
    public void OnChangeRewardPressed(GameObject go, bool state)
    {
        var slot = go.GetComponent<UISlot>();
        if (slot != null)
        {
            Item_Data itemData = M2TableDB.Item.GetDataByID((int)slot.Key);
            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(go, Player.Instance, (int)itemData.ID, state, true));
        }
    }
    #region packet handler

	/// <summary>
	/// On success, the board animates the mark and calls UpdateUI(false) from the callback, so the
	/// redraw waits for the mark and keeps the scroll position. Error handling runs for every code
	/// and does nothing on SUCCESS.
	/// </summary>
	public void UseBingoPickTicketAnsPacketHandler(PacketBase recvedPacket)
    {
		GCUseBingoPickTicketAnsPacket packet = recvedPacket as GCUseBingoPickTicketAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
			BingoTable.MarkWithAction(ItemCategory.BINGO_PICK, packet.Value, () => UpdateUI(false));
        }

        ProcessContentsErrorCode(packet.ErrorCode);
	}

    public void UseBingoRandomTicketAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUseBingoRandomTicketAnsPacket packet = recvedPacket as GCUseBingoRandomTicketAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
			BingoTable.MarkWithAction(ItemCategory.BINGO_RANDOM, packet.Value, () => UpdateUI(false));
        }

        ProcessContentsErrorCode(packet.ErrorCode);
    }
    
    /// <summary>
    /// A successful reward is handled by type. BINGO refreshes only the board rewards. ACCUMULATE
    /// redraws the reward list only if that tab is showing. ARITHMETIC, sent by the calculate
    /// button, redraws the whole page with a scroll reset.
    /// </summary>
    public void BingoRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBingoRewardAnsPacket packet = recvedPacket as GCBingoRewardAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            switch (packet.RewardType)
            {
            case BingoRewardType.BINGO:
                BingoTable.UpdateReward();
                break;
            case BingoRewardType.ACCUMULATE:
                if (mCurrentTab == TapType.ACCREWARD)
                    BingoAccReward.UpdateUI(false);
                break;
            case BingoRewardType.ARITHMETIC:
                UpdateUI(true);
                break;
            }
        }

        ProcessContentsErrorCode(packet.ErrorCode);
    }

    /// <summary>
    /// Only two codes act here: BINGO_EVENT_NOT_FOUND reloads through CheckSequence, and
    /// BINGO_EVENT_ALREADY_ENDED closes the page. All other codes are ignored.
    /// </summary>
    private void ProcessContentsErrorCode(ContentsErrorCode errorCode)
    {
        if (errorCode == ContentsErrorCode.BINGO_EVENT_NOT_FOUND)
        {
            CheckSequence();
        }
        else if (errorCode == ContentsErrorCode.BINGO_EVENT_ALREADY_ENDED)
        {
            CloseCallback.Invoke(gameObject);
        }
    }

    /// <summary>
    /// Success only requests the quest list; the redraw happens when that list arrives in
    /// RequestBingoQuestListAnsPacketHandler. A failure is not reported.
    /// </summary>
    public void RefreshBingoEventDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRefreshBingoEventDataAnsPacket packet = recvedPacket as GCRefreshBingoEventDataAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            CGRequestBingoQuestListReqPacket req = new CGRequestBingoQuestListReqPacket();
            GGameServer.Instance.Send(req);
        }
    }

    public void RequestBingoQuestListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRequestBingoQuestListAnsPacket packet = recvedPacket as GCRequestBingoQuestListAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI(true);
        }
    }

    /// <summary>
    /// The check looks for any bingo entry in the list, and the cut scene uses the first bingo
    /// entry.
    /// </summary>
    public void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReceiveManyRewardAnsPacket packet = recvedPacket as GCReceiveManyRewardAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            if (packet.QuestInfoList.Exists(obj => obj.Key == QuestType.BINGO))
            {
                SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_05_REWARDGET);

                var questInfo = packet.QuestInfoList.Find(obj => obj.Key == QuestType.BINGO);
                QuestType type = questInfo.Key;
                int questId = questInfo.Value;
                ShowCompleteQuestRewardList(type, questId, packet.MailIdSet);
            }
        }
    }

    /// <summary>
    /// Plays the gift-box sound and queues the cut scene through NotifyMgr instead of showing it
    /// directly. The rewards listed depend on the class id of the main deck's PC.
    /// </summary>
    void ShowCompleteQuestRewardList(QuestType type, int id, HashSet<long> mailIdSet)
    {
        SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX);

        var ribbonInfo = GQuestHelper.GetRewardListRibbonInfo(type);
        var questName = GQuestHelper.GetQuestName(id);
        var rewardList = GQuestHelper.GetQuestCompleteRewardList(id, Player.Instance.GetDeckMainPcClassData().ClassId);
        PageRewardList.QuestCompleteRewardCutSceneData notifyData = new PageRewardList.QuestCompleteRewardCutSceneData(rewardList, ribbonInfo, questName, mailIdSet);
        NotifyMgr.Instance.AddNotifyData(notifyData);
    }

    /// <summary>
    /// On success the page redraws, so the ticket counts are read again from Player.Instance.
    /// </summary>
    void ReadMailTabAllAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReadMailTabAllAnsPacket packet = recvedPacket as GCReadMailTabAllAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI(true);            
        }
    }

    /// <summary>
    /// There is no error-code check here; the page redraws whenever the updated quest is of bingo
    /// type.
    /// </summary>
    void UpdateQuestObjectiveCountAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUpdateQuestObjectiveCountAnsPacket;
        QuestType type = GQuestHelper.GetQuestType(packet.QuestId);
        if (type == QuestType.BINGO)
            UpdateUI(true);
    }

    void AdminCommandAnsPacketHandler(PacketBase recvedPacket)
    {
        GCAdminCommandAnsPacket packet = recvedPacket as GCAdminCommandAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            UpdateUI(true);
        }
    }

    #endregion
}
