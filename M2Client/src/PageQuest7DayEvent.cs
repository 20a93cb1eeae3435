/*
 * Runs the seven-day event page. It builds an index of the player's event quest records, grouped
 * by day and by tab, from the event group and event tables. It then shows the selected day and
 * tab, sorts that tab's list, and lights badges on days and tabs that hold completed quests with
 * unclaimed rewards. Day and tab clicks set CurrentDay or CurrentEventTabType and rerun the
 * refresh chain OnChangeDayTab → OnChangeEventTab. Reward claims and sale item purchases go to the
 * server, and HandlePacket dispatches their answers, which refresh the page and queue reward
 * notices.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet;
using M2Share.Packet.CGPacket;
using CGPacket = M2Share.Packet.CGPacket;

public class PageQuest7DayEvent : PageViewWithPageWindow
{
	/// <summary>
	/// One tab per day: index i stands for day i+1, as Awake, UpdateSelectedDayTab and
	/// UpdateFixedUI all assume. Awake wires indices 0 to 6, so the array needs at least seven
	/// entries.
	/// </summary>
	public UITab[] DayTabs;
	public UITab QuestTab1;
	public UITab QuestTab2;
	public UITab QuestTab3;
	public UITab SaleItemTab;
	public UIGrid EventTabGrid;
	/// <summary>
	/// Badges matched by index to DayTabs. Awake pins each one inside the tab with the same index,
	/// so this array must not be longer than DayTabs.
	/// </summary>
	public UIIndicator[] DayIndicators;
	/// <summary>
	/// Badges for the three quest tabs. Index i is cast to a tab type in UpdateQuestTabIndicators,
	/// the same way UpdateQuestDic maps EVENT column i, so badge i reflects that column's quests.
	/// </summary>
	public UIIndicator[] QuestTabIndicator;
	public UIQuest7DayEventQuestInfo QuestInfo;
	public UIQuest7DayEventSaleItemInfo SaleItemInfo;
	public UIAccumulateInfo QuestAccumulateInfo;

	[System.NonSerialized]
	public int CurrentDay;
	[System.NonSerialized]
	public Quest7DayEventTabType CurrentEventTabType;
	/// <summary>
	/// Player quest records keyed by day, then by tab. A day or tab with no non-empty quest names
	/// has no entry, while one whose names have no player record holds an empty list.
	/// </summary>
	private Dictionary<int, Dictionary<Quest7DayEventTabType, List<Quest7DayData>>> mQuestDataDic = new Dictionary<int, Dictionary<Quest7DayEventTabType, List<Quest7DayData>>>();

	#region unity callbacks

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Quest7DayEvent;
	}

	public override void OnPostEnable()
	{
		ResetUI();
	}

	public override void OnPostDisable()
	{
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.EVENT);
	}

	public override void OnChangePage(UIPageKind pageKind)
	{
		// Refreshes only when this page is the current additive page, keeping scroll positions
		// (false).
		if (M2.UI.GetCurrentAdditivePageKind () == GetPageKind () == true)
		{
			UpdateUI(false);
		}
	}

	#endregion

	#region properties

	public override string TitleLabelInfo
	{
		get { return M2Util.OutputString( M2StrID.TOWN_EVENT_7DAY_QUEST, StringType.UI, true); }
	}

	public override UIEventListener.VoidDelegate CloseCallback
	{
		get { return OnClickClose; }
	}

	#endregion

	/// <summary>
	/// Returns the stored list itself rather than a copy, so SortQuestList's in-place sort changes
	/// what every later caller sees. Returns null when either the day or the tab has no entry.
	/// </summary>
	public List<Quest7DayData> GetQuestDataList(int day, Quest7DayEventTabType eventTabType)
	{
		if (mQuestDataDic.ContainsKey(day) == false)
		{
			return null;
		}
		if (mQuestDataDic[day].ContainsKey(eventTabType) == false)
		{
			return null;
		}

		return mQuestDataDic[day][eventTabType];
	}

	private void OnClickClose(GameObject obj)
	{
		M2.UI.PopAdditivePage(UIPageKind.Page_Quest7DayEvent);
	}

#region init

	private void Awake()
	{
		// Each day button sets its 1-based day and refreshes with a scroll reset; the button at
		// index 0 is day 1, index 6 is day 7.
		DayTabs[0].EventListener.onClick = (go) => { CurrentDay = 1; OnChangeDayTab(true); };
		DayTabs[1].EventListener.onClick = (go) => { CurrentDay = 2; OnChangeDayTab(true); };
		DayTabs[2].EventListener.onClick = (go) => { CurrentDay = 3; OnChangeDayTab(true); };
		DayTabs[3].EventListener.onClick = (go) => { CurrentDay = 4; OnChangeDayTab(true); };
		DayTabs[4].EventListener.onClick = (go) => { CurrentDay = 5; OnChangeDayTab(true); };
		DayTabs[5].EventListener.onClick = (go) => { CurrentDay = 6; OnChangeDayTab(true); };
		DayTabs[6].EventListener.onClick = (go) => { CurrentDay = 7; OnChangeDayTab(true); };

		QuestTab1.EventListener.onClick = OnClickQuestTab1;
		QuestTab2.EventListener.onClick = OnClickQuestTab2;
		QuestTab3.EventListener.onClick = OnClickQuestTab3;
		SaleItemTab.EventListener.onClick = OnClickSaleItemTab;

		for (int i = 0; i < DayIndicators.Length; i++)
		{
			// Places badge i inside DayTabs[i], so badges and tabs must stay in the same order.
			DayIndicators[i].UpdateIndicatorPos(DayTabs[i].gameObject.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		}

		QuestTabIndicator[0].UpdateIndicatorPos(QuestTab1.gameObject.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		QuestTabIndicator[1].UpdateIndicatorPos(QuestTab2.gameObject.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
		QuestTabIndicator[2].UpdateIndicatorPos(QuestTab3.gameObject.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);

		// The server's delete-quest notice triggers a full ResetUI, which rebuilds the index.
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_NotifyDeleteQuestNotifyPacketId, NotifyDeleteQuestNotifyPacketHandler);
	}

	private void ResetUI()
	{
		var lastDay = Player.Instance.GetQuestEvent7PlayDay();
		// Opens on the player's play day, capped at 7: play day 9 shows day 7, play day 3 shows
		// day 3.
		CurrentDay = Mathf.Min(7, lastDay);
		CurrentEventTabType = Quest7DayEventTabType.Quest1;
		// Order matters: the index is built first, then the day labels, then the refresh, because
		// the refresh reads the index to sort lists and set badges.
		UpdateQuestDic();
		UpdateFixedUI();
		UpdateUI(true);
	}

	#endregion

	#region update

	private void UpdateQuestDic()
	{
		// Rebuilt in full each time. Quests the player has no record for (GetQuestEventData
		// returns null) are left out.
		mQuestDataDic.Clear();

		//근본은 Quest_7day_Event_Group
		var allEventGroupDatas = M2TableDB.Quest_7day_Event_Group.Rows;
		for (int i = 0; i < allEventGroupDatas.Length; ++i)
		{
			var eventGroupData = allEventGroupDatas[i];
			var day = (int)eventGroupData.DAY;

			// EVENT컬럼은 텝이므로 length는 보통 3이다.
			var events = eventGroupData.EVENT;
			// The position ii in the group's EVENT column decides the tab. Blank slots are skipped
			// but keep their position, so with column 1 blank, column 2 still maps to tab type 2.
			for (int ii = 0; ii < events.Length; ++ii)
			{
				var eventName = events[ii];
				if(eventName.IsNullOrEmtpyOrZero() == true)
				{
					continue;
				}

				//다시 Quest_7day_Event로
				var eventData = M2TableDB.Quest_7day_Event.GetDataByNAME(eventName);

				for(int j = 0; j < eventData.EVENT_QUEST.Length; ++j)
				{
					var questName = eventData.EVENT_QUEST[j];
					if (questName.IsNullOrEmtpyOrZero() == true)
					{
						continue;
					}

					var eventTabType = (Quest7DayEventTabType)ii;
					// The day and tab entries are created before the quest lookup, so a tab with
					// names but no player records ends up as an empty list rather than missing.
					if (mQuestDataDic.ContainsKey(day) == false)
					{
						mQuestDataDic[day] = new Dictionary<Quest7DayEventTabType, List<Quest7DayData>>();
					}
					if (mQuestDataDic[day].ContainsKey(eventTabType) == false)
					{
						mQuestDataDic[day][eventTabType] = new List<Quest7DayData>();
					}

					var questData = M2TableDB.Quest.GetDataByNAME(questName);
					// Quest rows with an ID of 0 or less are treated as not found and skipped.
					if (questData.ID > 0)
					{
						var info = Player.Instance.GetQuestEventData((int)questData.ID);
						if (info != null)
						{
							mQuestDataDic[day][eventTabType].Add(info);
						}
					}
				}
			}
		}
	}

	private void SortQuestList(int day, Quest7DayEventTabType tabType)
	{
		var list = GetQuestDataList(day, tabType);
		if (list == null)
		{
			return;
		}

		// Sorts the stored list in place using Player's comparer. The keys apply in order: reward
		// received, then complete, then table index.
		list.Sort(Player.Instance.GetQuestComparisonByQuest7DayData(QuestType.EventQuests, new QuestSortType[]{
			QuestSortType.ReceivedReward
			, QuestSortType.Complete
			, QuestSortType.TableIndex
		}));
	}

	private void UpdateFixedUI()
	{
		var allEventGroupDatas = M2TableDB.Quest_7day_Event_Group.Rows;
		for (int i = 0; i < allEventGroupDatas.Length; ++i)
		{
			var eventGroupData = allEventGroupDatas[i];
			// DAY is 1-based in the table, so the row for day 1 labels DayTabs[0].
			var day = (int)eventGroupData.DAY - 1;
			DayTabs[day].Label = M2Util.OutputString(eventGroupData.STRING, StringType.NORMAL, true);
		}
	}

	private void UpdateUI(bool resetPosition)
	{
		QuestAccumulateInfo.InitQuestAccumulateInfoUI(QuestType.EventQuests, QuestSubType.NONE);
		OnChangeDayTab(resetPosition);
	}

	/// <summary>
	/// The event tab step reads which tabs are active, so it must run after UpdateFixedEventTabUI
	/// has shown or hidden the tabs for the new day.
	/// </summary>
	private void OnChangeDayTab(bool resetPosition)
	{
		UpdateSelectedDayTab();
		UpdateFixedEventTabUI();
		OnChangeEventTab(resetPosition);
	}

	private void UpdateSelectedDayTab()
	{
		for (int i = 0; i < DayTabs.Length; ++i)
		{
			var day = i + 1;
			// Only the tab matching CurrentDay stays selected; for example, CurrentDay 3 selects
			// index 2.
			DayTabs[i].Value = (day == CurrentDay);
		}
	}

	/// <summary>
	/// Badges appear only on days up to the player's play day that have a completed, unclaimed
	/// quest in any quest tab. With play day 2, days 1 and 2 are checked and days 3 to 7 stay
	/// hidden.
	/// </summary>
	private void UpdateDayTabIndicators()
	{
		var result = Player.Instance.GetQuestEvent7PlayDay();
		for (int i = 0; i < DayIndicators.Length; ++i)
		{
			var day = i + 1;
			var indicater = DayIndicators[i];

			if (day <= result)
			{
				var b = HasReceivableAndUnidentifiedQuestData(day);
				indicater.SafeSetActive(b);
			}
			else
			{
				indicater.SafeSetActive(false);
			}
		}
	}

	private void UpdateFixedEventTabUI()
	{
		UpdateFixedEventQuestTabUI();
		UpdateFixedEventSaleItemTabUI();
		// Repositions the grid right away, because the set of visible tabs may have changed.
		EventTabGrid.RepositionImmediately();
	}

	private void UpdateFixedEventQuestTabUI()
	{
		// Looks up the group row using CurrentDay as its row ID, while UpdateFixedUI goes by each
		// row's DAY.
		var eventGroupData = M2TableDB.Quest_7day_Event_Group.GetDataByID(CurrentDay);

		// Column i drives QuestTab i+1. A blank column hides its tab, and any column beyond the
		// third has no tab to update.
		for (int i = 0; i < eventGroupData.EVENT.Length; ++i)
		{
			UITab tab = null;
			if (i == 0)
			{
				tab = QuestTab1;
			}
			else if (i == 1)
			{
				tab = QuestTab2;
			}
			else if (i == 2)
			{
				tab = QuestTab3;
			}

			var eventName = eventGroupData.EVENT[i];
			var b = !eventName.IsNullOrEmtpyOrZero();
			if (b == true)
			{
				var eventData = M2TableDB.Quest_7day_Event.GetDataByNAME(eventName);
				var str = M2Util.OutputString(eventData.STR_EVENT, StringType.NORMAL, true);
				if (tab != null)
				{
					tab.Label = str;
				}
			}

			if (tab != null)
			{
				tab.SafeSetActive(b);
			}
		}
	}

	private void UpdateFixedEventSaleItemTabUI()
	{
		var shopItemList = Player.Instance.Quest7DayEventShopItemList;
		// The sale tab appears only when the player's shop list has an item for CurrentDay.
		var f = shopItemList.FindIndex(x => x.Day == CurrentDay);
		if (f <= -1)
		{
			SaleItemTab.SafeSetActive(false);
		}
		else
		{
			SaleItemTab.SafeSetActive(true);
			SaleItemTab.Label = M2Util.OutputString(M2StrID.PAGE_QUEST_7DAY_EVENT_SPECIAL_TAB_TITLE, StringType.UI, true);
		}
	}

	/// <summary>
	/// Falls back to Quest1 when the stored tab is Quest3 or SaleItem and that tab is hidden for
	/// the current day. This happens, for example, when moving from a day with a sale item to one
	/// without.
	/// </summary>
	private void UpdateSelectedEventTab()
	{
		UITab tab = null;
		if (CurrentEventTabType == Quest7DayEventTabType.Quest3)
		{
			tab = QuestTab3;
		}
		else if (CurrentEventTabType == Quest7DayEventTabType.SaleItem)
		{
			tab = SaleItemTab;
		}
		if (tab != null && tab.gameObject.activeSelf == false)
		{
			CurrentEventTabType = Quest7DayEventTabType.Quest1;
		}
	}

	private void UpdateQuestTabIndicators()
	{
		var result = Player.Instance.GetQuestEvent7PlayDay();
		// Quest tab badges are cleared for days past the play day. Otherwise badge i lights when
		// tab i holds a completed, unclaimed quest.
		if (CurrentDay <= result)
		{
			for (int i = 0; i < QuestTabIndicator.Length; ++i)
			{
				var tabType = (Quest7DayEventTabType)i;
				var b = HasReceivableQuestData(CurrentDay, tabType);
				QuestTabIndicator[i].SafeSetActive(b);
			}
		}
		else
		{
			for (int i = 0; i < QuestTabIndicator.Length; ++i)
			{
				QuestTabIndicator[i].SafeSetActive(false);
			}
		}
	}

	private bool HasReceivableAndUnidentifiedQuestData(int day)
	{
		// Checks only tab types 0 to 2, so the sale item tab never lights a day badge.
		for (int i = 0; i < 3; ++i)
		{
			var tabType = (Quest7DayEventTabType)i;
			if (HasReceivableQuestData(day, tabType) == true)
			{
				return true;
			}
		}
		return false;
	}

	private bool HasReceivableQuestData(int day, Quest7DayEventTabType questTabType)
	{
		var list = GetQuestDataList(day, questTabType);
		if (list != null)
		{
			for (int i = 0; i < list.Count; ++i)
			{
				var questData = list[i];
				// A quest counts when it is complete and its reward has not been received yet. A
				// missing list counts as none.
				if (questData.ReceiveReward == false && questData.Complete == true)
				{
					return true;
				}
			}
		}
		return false;
	}

#endregion

#region on clicks

	private void OnClickQuestTab1(GameObject obj)
	{
		CurrentEventTabType = Quest7DayEventTabType.Quest1;
		OnChangeEventTab(true);
	}

	private void OnClickQuestTab2(GameObject obj)
	{
		CurrentEventTabType = Quest7DayEventTabType.Quest2;
		OnChangeEventTab(true);
	}

	private void OnClickQuestTab3(GameObject obj)
	{
		CurrentEventTabType = Quest7DayEventTabType.Quest3;
		OnChangeEventTab(true);
	}

	private void OnClickSaleItemTab(GameObject obj)
	{
		CurrentEventTabType = Quest7DayEventTabType.SaleItem;
		OnChangeEventTab(true);
	}
	private void OnChangeEventTab(bool resetPosition)
	{
		// The tab is checked first, so a hidden tab falls back to Quest1 before the buttons and
		// panels are set.
		UpdateSelectedEventTab();

		var b0 = CurrentEventTabType == Quest7DayEventTabType.Quest1;
		var b1 = CurrentEventTabType == Quest7DayEventTabType.Quest2;
		var b2 = CurrentEventTabType == Quest7DayEventTabType.Quest3;
		var b3 = CurrentEventTabType == Quest7DayEventTabType.SaleItem;

		QuestTab1.Value = b0;
		QuestTab2.Value = b1;
		QuestTab3.Value = b2;
		SaleItemTab.Value = b3;

		QuestInfo.SafeSetActive(b0 || b1 || b2);
		SaleItemInfo.SafeSetActive(b3);

		// The three quest tabs share the QuestInfo panel. The list is sorted before
		// QuestInfo.UpdateUI, and the badges are refreshed last, after any change of tab.
		if (b0 == true || b1 == true || b2 == true)
		{
			SortQuestList(CurrentDay, CurrentEventTabType);
			QuestInfo.UpdateUI(resetPosition);
		}
		else if (b3 == true)
		{
			SaleItemInfo.UpdateUI();
			// The handler is reassigned each time the sale tab is shown; the assignment replaces
			// any earlier handler.
			SaleItemInfo.BuyListener.onClick = (go) => OnClickBuy();
		}

		UpdateQuestTabIndicators();
		UpdateDayTabIndicators();
	}

	public void OnClickProgress(GameObject obj)
	{
		// The clicked button sits inside a quest bundle, and the nearest parent
		// UIQuest7DayEventBundleData supplies the quest id.
		var uio = obj.GetComponentInParent<UIQuest7DayEventBundleData>();
		GQuestHelper.QuestShortcut(uio.QuestData.Id);
	}

	public void OnClickReceive(GameObject obj)
	{
		var uio = obj.GetComponentInParent<UIQuest7DayEventBundleData>();
		var questDatum = M2TableDB.Quest.GetDataByID(uio.QuestData.Id);
		if (questDatum != null)
		{
			// Claims one event quest by its table ID, tagged with the player's quest sequence id.
			// The answer comes back through HandlePacket.
			var questClassIdList = new List<QuestType, int> { { QuestType.EventQuests, (int)questDatum.ID } };

			CGReceiveManyRewardReqPacket sendPacket = new CGReceiveManyRewardReqPacket();
			sendPacket.QuestInfoList = questClassIdList;
			sendPacket.SequenceId = (int)Player.Instance.QuestSequenceId;
			GGameServer.Instance.Send(sendPacket, HandlePacket);
		}
	}

	public void OnClickBuy()
	{
		var rewardObject = SaleItemInfo.ShopItem.Reward;
		var type = rewardObject.PriceType;
		// Stops when the price check for this item's price type and amount fails.
		var b = Player.Instance.CheckGoodsWithDialog(new ValueInfo[] { new ValueInfo(type, rewardObject.Price) });
		if (b == false)
		{
			return;
		}

		// The buy request is sent only from the callback given to the reward preview page. The
		// lambda reads CurrentDay when it runs, not when it is created.
		System.Action callback = () =>
		{
			CGEventShop7DayBuyReqPacket sendPacket = new CGEventShop7DayBuyReqPacket();
			sendPacket.Day = CurrentDay;
			GGameServer.Instance.Send(sendPacket, HandlePacket);
		};

		GShopHelper.ShowPageRewardByRewardObject(SaleItemInfo.ShopItem.Reward, callback);
	}

	#endregion

	#region packets

	private void NotifyDeleteQuestNotifyPacketHandler(PacketBase recvedPacket)
	{
		ResetUI();
	}

	private void ReceiveManyRewardAnsPacketHandler(PacketBase recvedPacket)
	{
		GCReceiveManyRewardAnsPacket receivePacket = recvedPacket as GCReceiveManyRewardAnsPacket;
		// Only error code 0 is acted on; other results leave the page unchanged.
		if ((int)receivePacket.ErrorCode == 0)
		{
			SoundMgr.Instance.PlayGUISound(GM2Enum.SE_UI_05_REWARDGET);
			UpdateUI(false);

			// Shows only the first entry of the answer, which matches the single-quest request
			// that OnClickReceive sends.
			ShowCompleteQuestRewardList(receivePacket.QuestInfoList[0].Key, receivePacket.QuestInfoList[0].Value, receivePacket.MailIdSet);
		}
	}

	private void ShowCompleteQuestRewardList(QuestType type, int id, HashSet<long> mailIdSet)
	{
		var title = GQuestHelper.GetRewardListRibbonInfo(type);
		var questName = GQuestHelper.GetQuestName(id);
		var rewardData = new List<IRewardData>();

		SoundMgr.Instance.PlaySoundEffect(SoundGroup.UI, GM2Enum.SE_UI_17_GIFTBOX);
		VipSystem.Instance.ShowTownExpSystemMessageByQuest(id, 0, RandomQuestRankType.BEGINNER);
		// Rewards are looked up for the class of the player's main deck character, then queued as
		// a cutscene notice.
		rewardData = GQuestHelper.GetQuestCompleteRewardList(id, Player.Instance.GetDeckMainPcClassData().ClassId);
		var data = new PageRewardList.QuestCompleteRewardCutSceneData(rewardData, title, questName, mailIdSet);
		NotifyMgr.Instance.AddNotifyData(data);
	}

	private void EventShop7DayBuyAnsPacketHandler(PacketBase recvedPacket)
	{
		GCEventShop7DayBuyAnsPacket receivePacket = recvedPacket as GCEventShop7DayBuyAnsPacket;
		if ((int)receivePacket.ErrorCode == 0)
		{
			// Refreshes the current tab first, then finds the shop item for the day named in the
			// answer to build the reward popup.
			OnChangeEventTab(true);

			var index = Player.Instance.Quest7DayEventShopItemList.FindIndex(x => x.Day == receivePacket.Day);
			if(index > -1)
			{
				var popupLabel = string.Empty;
				var reward = Player.Instance.Quest7DayEventShopItemList[index].Reward;

				// Item rewards use the plain item label; every other reward type uses the
				// delivered-by-mail label.
				if (reward.Type == RewardType.Item)
					popupLabel = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL, StringType.UI, true);
				else
					popupLabel = M2Util.OutputString(M2StrID.POPUP_REWARDLIST_ITEM_LABEL_BY_MAIL, StringType.UI, true);


				var btnStr = M2Util.OutputString(M2StrID.POPUP_ITEMLISTDIALOG_REWARD_LABEL, StringType.UI, true);
				var title = M2Util.OutputString(M2StrID.PAGE_QUEST_7DAY_EVENT_SPECIAL_TAB_TITLE, StringType.UI, true);
				var rewardDatum = GShopHelper.GetRewardDataByRewardObject(reward, receivePacket.RewardId);

				var rewardList = new List<IRewardData>();
				rewardList.Add(rewardDatum);

				var pageData = new PageRewardList.PageData(rewardList, btnStr, title, popupLabel);

				M2.UI.PushAdditivePage(UIPageKind.Page_RewardList, pageData);

				var priceItemTableDatum = GItemHelper.GetFirstItemTableDataByCategory(reward.PriceType);
				var itemTableDatum = rewardDatum.GetItemTableData();
				// Reports currency consumption to the SDK binder only when the reward item has a
				// name and a price item exists for the price type.
				if (itemTableDatum.NAME.IsNullOrEmtpyOrZero() == false && priceItemTableDatum != null)
				{
					SDKBinderManager.Instance.CurrentBinder.GameCurrencyConsumption(
						itemTableDatum.NAME, rewardDatum.GetRewardAmount(),
						priceItemTableDatum.NAME, reward.Price);
				}
			}
		}
	}

	private void AdminCommandAnsPacketHandler(PacketBase recvedPacket)
	{
		GCAdminCommandAnsPacket receivePacket = recvedPacket as GCAdminCommandAnsPacket;
		if ((int)receivePacket.ErrorCode == 0)
		{
		}
	}

	/// <summary>
	/// The answer is a compound packet: each tagged result is dispatched by packet id, and ids not
	/// listed are ignored.
	/// </summary>
	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		M2Share.Packet.CGPacket.GCRequestAnsPacket compoundPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
		for (int i = 0; i < compoundPacket.ResultList.Count; ++i)
		{
			var taggedPacket = compoundPacket.ResultList[i];
			switch (taggedPacket.PacketId)
			{
			case (short)CGPacketId.GC_ReceiveManyRewardAnsPacketId:
				ReceiveManyRewardAnsPacketHandler(taggedPacket);
				break;
			case (short)CGPacketId.GC_EventShop7DayBuyAnsPacketId:
				EventShop7DayBuyAnsPacketHandler(taggedPacket);
				break;
			case (short)CGPacketId.GC_AdminCommandAnsPacketId:
				AdminCommandAnsPacketHandler(taggedPacket);
				break;
			}
		}
	}

	#endregion
}
