/*
 * Drives the character select page, which lists the player's NPCs, stored NPCs, soul stones or PC
 * classes under four tabs, alongside a three-slot main deck. Opening the page runs Initialize,
 * which picks the tab through the same click handlers the tab buttons use. Each tab switch goes
 * through OnChangeTab into the four-flag UpdateUI. That rebuilds the id lists from PlayerData,
 * reapplies the sort saved for the tab and refreshes the recycling list. Server answer packets and
 * indicator refreshes re-enter the same UpdateMainDeck and UpdateUI path, so every view change
 * funnels through them.
 */
using System.Collections.Generic;
using UnityEngine;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share;
using M2;

public class PageCharacterSelect : PageView
{
	/// <summary>
	/// Opens the defence party page; it is hidden, and its handler returns early, unless PlayerData
	/// is the local player's.
	/// </summary>
	public UIEventListener DefenseDeckListener = null;
	public UIEventListener ClassManagerListener = null;
	public UIIndicator ClassManagerIndicator = null;

	/// <summary>
	/// The three main deck slots. UpdateMainDeck and UpdateCharSelectIndicator index 0 to 2
	/// directly, so this array and the two below need at least three entries, and Awake assumes
	/// MainDeckList is as long as MainDeckEmptyList.
	/// </summary>
	public UICharacterSelectSlotBundleData[] MainDeckList = null;
	public UIEventListener[] MainDeckEmptyList = null;
	public GameObject[] MainDeckEmptyPlusList = null;

	public UIWidget BottomRoot = null;
	public UIGrid TabGrid = null;
	public UITab NpcTab = null;
	public UITab NpcStorageTab = null;
	public UITab NpcSoulStoneTab = null;
	public UITab PcClassTab = null;
	public UIIndicator NpcTabIndicator = null;
	public UIIndicator NpcStorageTabIndicator = null;
	public UIIndicator NpcSoulStoneTabIndicator = null;
	public UIIndicator PcTabIndicator = null;

	public UIEventListener BookListener = null;
	public UIIndicator BookIndicator = null;
	public UIEventListener ItemInventoryListener = null;
	public UIIndicator ItemInventoryIndicator = null;
	public UIEventListener ClassDevelopListener = null;

	/// <summary>
	/// Recycling list that shows either CurrentCharacterLongList or CurrentCharacterIntList,
	/// depending on the active tab.
	/// </summary>
	public UIRecyclingContent CharacterContent = null;

	public GameObject StorageRoot = null;
	public UILabel StorageCount = null;
	public UIEventListener StorageExpandListener = null;
	public UIEventListener ClearListener = null;
	public UIContentSort CharacterSortContent = null;
	
	/// <summary>
	/// Active tab. Initialize sets it to NONE before choosing a tab so that the first OnClick* call
	/// does not return early as a repeat click.
	/// </summary>
	public TabType PageTabType = TabType.NONE;

	/// <summary>
	/// Last sort order chosen for each tab. RefreshSortList stores it and UpdateUI reapplies it
	/// after a data rebuild; a custom equality comparer is supplied for the enum key.
	/// </summary>
	public Dictionary<TabType, ContentDetailSortType[]> ContentSortTypeList =
		new Dictionary<TabType, ContentDetailSortType[]>(new PageCharacterSelectTabTypeComparer());
	/// <summary>
	/// Row keys for tabs keyed by int: soul stone ids on NPC_SOULSTONE and PC_Class table ids on
	/// PC_CLASS.
	/// </summary>
	public List<int> CurrentCharacterIntList = new List<int>();
	/// <summary>
	/// Row keys for tabs keyed by long: NPC dictionary keys on NPC and storage dictionary keys on
	/// NPC_STORAGE.
	/// </summary>
	public List<long> CurrentCharacterLongList = new List<long>();
	private PageData mPageData = null;
	[System.NonSerialized] public BasePlayer PlayerData = null;

	/// <summary>
	/// Set when the NPC or storage tab is shown during this opening. OnPreDisable uses them to
	/// clear only the matching "new" indicator check lists, and Initialize resets them.
	/// </summary>
	private bool mViewNpcTab = false;
	private bool mViewNpcStorageTab = false;

	public enum TabType
	{
		NONE,
		NPC,
		NPC_STORAGE,
		NPC_SOULSTONE,
		PC_CLASS,
	}

	/// <summary>
	/// Arguments for opening the page. The parameterless form opens the NPC tab for Player.Instance
	/// with no close callback.
	/// </summary>
	public class PageData : PageBaseData
	{
		public TabType PageTabType = TabType.NPC;
		public BasePlayer PlayerData = null;
		/// <summary>
		/// Called from the MonoBehaviour OnDisable of the page, whenever the page object is
		/// deactivated.
		/// </summary>
		public System.Action OnDisable = null;

		public PageData() : base(UIPageKind.Page_CharacterSelect)
		{
			PageTabType = TabType.NPC;
			PlayerData = Player.Instance;
			OnDisable = null;
		}

		public PageData(TabType pageTab, BasePlayer playerData, System.Action onDisable = null) : base(UIPageKind.Page_CharacterSelect)
		{
			PageTabType = pageTab;
			PlayerData = playerData;
			OnDisable = onDisable;
		}
	}

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_CharacterSelect;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		mPageData = pageData as PageData;
	}

	/// <summary>
	/// Toggling BottomRoot off and on makes Unity run the disable and enable handlers of every
	/// component under it, so those children redo their setup each time the page is shown.
	/// </summary>
	public override void OnPostEnable()
	{
		BottomRoot.gameObject.SetActive(false);
		BottomRoot.gameObject.SetActive(true);

		// The screenshot maker is shown here and hidden again in OnPreDisable, both skipped when
		// the current page is the town main page.
		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_Town_Main)
		{
			PageSystem.Instance.SetScreenShotMakerVisible(true);
		}

		Initialize();
	}

	public override void OnPreDisable()
	{
		if (mViewNpcStorageTab)
		{
			IndicatorMgr.Instance.CharSelect_New_NPC_STORAGE_Grade_1_2.ClearCheckList();
			IndicatorMgr.Instance.CharSelect_New_NPC_STORAGE_Grade_3_max.ClearCheckList();
		}
		if (mViewNpcTab)
		{
			IndicatorMgr.Instance.CharSelect_New_NPC_Grade_1_2.ClearCheckList();
			IndicatorMgr.Instance.CharSelect_New_NPC_Grade_3_max.ClearCheckList();
		}

		if (M2.UI.GetCurrentPageKind() != UIPageKind.Page_Town_Main)
		{
			PageSystem.Instance.SetScreenShotMakerVisible(false);
		}
	}

	/// <summary>
	/// Runs for any page change. Nothing happens when the change is to this page itself.
	/// </summary>
	public override void OnChangePage(UIPageKind pageKind)
	{
		if (pageKind == UIPageKind.Page_CharacterSelect)
		{
			return;
		}

		// When another page closes and this one is again the current additive page, the deck and
		// list data are refreshed in case they changed. listUIReset is false, so the list is reset
		// only when the row count differs.
		bool isCurrentSelectPage = (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_CharacterSelect);
		if (isCurrentSelectPage == true)
		{
			UpdateMainDeck();
			UpdateUI(false, true, false, true);
		}
	}

	private void OnDisable()
	{
		if (mPageData != null)
		{
			if (mPageData.OnDisable != null)
			{
				mPageData.OnDisable.Invoke();
			}
		}
	}

	/// <summary>
	/// One-time wiring. It registers the packet handlers owned by this page, focus targets,
	/// indicator positions and click handlers, and hides the deck slots until UpdateMainDeck fills
	/// them.
	/// </summary>
	private void Awake()
	{
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_AdminCommandAnsPacketId, AdminCommandAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ExtendInventoryAnsPacketId, ExtendInventoryAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateDeckAnsPacketId, UpdateDeckAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_RetireNpcAnsPacketId, RetireNpcAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_SellNpcAnsPacketId, SellNpcAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_MoveNpcStorageToInvenAnsPacketId, MoveNpcStorageToInvenAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ManyMoveNpcStorageToInvenAnsPacketId, ManyMoveNpcStorageToInvenAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_ComposeSoulStoneAssetAnsPacketId, ComposeSoulStoneAssetAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_CheckHonorTitleExpireAnsPacketId, CheckHonorTitleExpireAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_HonorTitleNotifyPacketId, HonorTitleNotifyPacketHandler);

		UIFocusInfo.SetFocusInfo(NpcTab.EventListener, UIFocusKind.CHARACTER_NPC_TAB);
		UIFocusInfo.SetFocusInfo(NpcSoulStoneTab.EventListener, UIFocusKind.CHARACTER_SOULSTONE_TAB);
		UIFocusInfo.SetFocusInfo(PcClassTab.EventListener, UIFocusKind.CHARACTER_JOB_TAB);
		UIFocusInfo.SetFocusInfo(ClearListener, UIFocusKind.CHARACTER_SELECT_ARRANGE_BUTTON);
		UIFocusInfo.SetFocusInfo(ClassDevelopListener, UIFocusKind.CHARACTER_TRAINING_BUTTON);
		UIFocusInfo.SetFocusInfo(ItemInventoryListener, UIFocusKind.CHARACTER_INVENTORY_BUTTON);

		ItemInventoryIndicator.UpdateIndicatorPos(ItemInventoryListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		BookIndicator.UpdateIndicatorPos(BookListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		NpcTabIndicator.UpdateIndicatorPos(NpcTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
		NpcStorageTabIndicator.UpdateIndicatorPos(NpcStorageTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
		NpcSoulStoneTabIndicator.UpdateIndicatorPos(NpcSoulStoneTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
		PcTabIndicator.UpdateIndicatorPos(PcClassTab.transform, UIIndicator.INDICATOR_POS_TYPE.TAB_TOP_RIGHT);
		ClassManagerIndicator.UpdateIndicatorPos(ClassManagerListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);

		NpcTab.EventListener.onClick = OnClickNpcTab;
		NpcStorageTab.EventListener.onClick = OnClickNpcStorageTab;
		NpcSoulStoneTab.EventListener.onClick = OnClickNpcSoulStoneTab;
		PcClassTab.EventListener.onClick = OnClickPcClassTab;
		DefenseDeckListener.onClick = OnClickDefense;
		ClassManagerListener.onClick = OnClickClassManager;
		BookListener.onClick = OnClickCharBook;
		ClearListener.onClick = OnClickCharClear;
		StorageExpandListener.onClick = OnClickInventoryExtend;
		ItemInventoryListener.onClick = OnClickItemInventory;
		ClassDevelopListener.onClick = OnClickClassDevelop;

		// Both arrays are indexed with MainDeckEmptyList.Length, so the empty placeholders and the
		// filled slots must line up one to one.
		for (int i = 0; i < MainDeckEmptyList.Length; ++i)
		{
			MainDeckEmptyList[i].onClick = OnClickDefense;
			MainDeckList[i].gameObject.SafeSetActive(false);
		}

		int mainIndex = 0;
		foreach (UICharacterSelectSlotBundleData mainSlot in MainDeckList)
		{
			// Focus info takes a one-based slot number, so slot index 0 is registered as 1.
			UIFocusInfo.SetFocusInfo(mainSlot.Listener, UIFocusKind.CHARACTER_JOB_SLOT, (mainIndex + 1));
			mainSlot.Listener.onClick = OnClickMainDeckSlotRoot;
			++mainIndex;
		}

		// Gives IndicatorMgr a way to redraw this page's badges, which also rebuilds the list (see
		// the end of UpdateCharSelectIndicator).
		IndicatorMgr.Instance.CharSelect_Refresh_Action = UpdateCharSelectIndicator;
	}

	/// <summary>
	/// Called from OnPostEnable on every show. Without page data it falls back to the local player
	/// and the NPC tab.
	/// </summary>
	public void Initialize()
	{
		mViewNpcTab = false;
		mViewNpcStorageTab = false;

		TabType pageTab = TabType.NPC;
		if (mPageData == null)
		{
			PlayerData = Player.Instance;
			pageTab = TabType.NPC;
		}
		else
		{
			PlayerData = mPageData.PlayerData;
			pageTab = mPageData.PageTabType;
		}

		// Storage and soul stone tabs exist only for the local player. The grid is repositioned
		// afterwards so the visible tabs close the gap.
		NpcStorageTab.gameObject.SafeSetActive(PlayerData.IsMine());
		NpcSoulStoneTab.gameObject.SafeSetActive(PlayerData.IsMine());

		TabGrid.RepositionImmediately();

		PageTabType = TabType.NONE;

		// A NONE tab in the page data matches no case, so no tab is opened and PageTabType stays
		// NONE.
		switch (pageTab)
		{
			case TabType.NPC:
				OnClickNpcTab(null);
				break;
			case TabType.NPC_STORAGE:
				OnClickNpcStorageTab(null);
				break;
			case TabType.NPC_SOULSTONE:
				OnClickNpcSoulStoneTab(null);
				break;
			case TabType.PC_CLASS:
				OnClickPcClassTab(null);
				break;
		}

		// The deck and indicators are refreshed after the tab switch, because
		// UpdateCharSelectIndicator rebuilds the list for the tab just chosen.
		UpdateMainDeck();
		UpdateCharSelectIndicator();
	}

	/// <summary>
	/// Redraws the three deck slots from PlayerData.DeckData. A db id above zero means the slot is
	/// filled and shows that PC's class; zero or less shows the empty placeholder.
	/// </summary>
	private void UpdateMainDeck()
	{
		// Every slot state is hidden first so that exactly one of filled or empty ends up active
		// per slot.
		for (int i = 0; i < MainDeckEmptyList.Length; ++i)
		{
			MainDeckEmptyList[i].gameObject.SafeSetActive(false);
			MainDeckList[i].gameObject.SafeSetActive(false);
			MainDeckEmptyPlusList[i].SafeSetActive(false);
		}

		if (PlayerData.DeckData.PcDbId0 > 0L)
		{
			MainDeckList[0].gameObject.SafeSetActive(true);
			// Looks up the class by db id, so the deck id must exist in the player's PC class
			// data.
			MainDeckList[0].SetPcData(PlayerData.GetPcClassDataByDbId(PlayerData.DeckData.PcDbId0).ClassId, PlayerData);
			// The inner slot listener uses the parent-lookup handler, while the root listener set
			// in Awake uses the direct one.
			MainDeckList[0].Slot.Listener.onClick = OnClickMainDeckSlot;
		}
		else
		{
			MainDeckEmptyList[0].gameObject.SafeSetActive(true);
			// The plus icon on an empty slot appears only for the local player, who alone can edit
			// the deck.
			MainDeckEmptyPlusList[0].SafeSetActive(PlayerData.IsMine());
		}

		if (PlayerData.DeckData.PcDbId1 > 0L)
		{
			MainDeckList[1].gameObject.SafeSetActive(true);
			MainDeckList[1].SetPcData(PlayerData.GetPcClassDataByDbId(PlayerData.DeckData.PcDbId1).ClassId, PlayerData);
			MainDeckList[1].Slot.Listener.onClick = OnClickMainDeckSlot;
		}
		else
		{
			MainDeckEmptyList[1].gameObject.SafeSetActive(true);
			MainDeckEmptyPlusList[1].SafeSetActive(PlayerData.IsMine());
		}

		if (PlayerData.DeckData.PcDbId2 > 0L)
		{
			MainDeckList[2].gameObject.SafeSetActive(true);
			MainDeckList[2].SetPcData(PlayerData.GetPcClassDataByDbId(PlayerData.DeckData.PcDbId2).ClassId, PlayerData);
			MainDeckList[2].Slot.Listener.onClick = OnClickMainDeckSlot;
		}
		else
		{
			MainDeckEmptyList[2].gameObject.SafeSetActive(true);
			MainDeckEmptyPlusList[2].SafeSetActive(PlayerData.IsMine());
		}
	}

	/// <summary>
	/// Rebuilds the key list for the active tab from scratch, in dictionary enumeration order.
	/// Ordering is left to RefreshSortList.
	/// </summary>
	private void UpdateCharListData()
	{
		CurrentCharacterIntList.Clear();
		CurrentCharacterLongList.Clear();

		switch (PageTabType)
		{
			case TabType.NPC:
				{
					Dictionary<M2Int64, M2Client.NpcClassData>.Enumerator it2 = PlayerData.NpcDic.GetEnumerator();
					while (it2.MoveNext())
					{
						CurrentCharacterLongList.Add(it2.Current.Key);
					}
					break;
				}
			case TabType.NPC_SOULSTONE:
				{
					Dictionary<M2Int, M2Client.NpcSoulStoneData>.Enumerator it = PlayerData.NpcSoulStoneDic.GetEnumerator();
					while (it.MoveNext())
					{
						CurrentCharacterIntList.Add(it.Current.Key);
					}
					break;
				}
			// Storage keeps only the first entry met for each class id. For example, entries with
			// class ids 7, 7 and 9 yield two keys: the first 7 and the 9.
			case TabType.NPC_STORAGE:
				{
					HashSet<int> seenClassIds = new HashSet<int>();
					Dictionary<M2Int64, M2Client.NpcStorageData>.Enumerator npcStorageIt = PlayerData.NpcStorageDic.GetEnumerator();
					while (npcStorageIt.MoveNext())
					{
						int classId = npcStorageIt.Current.Value.ClassId;
						if (!seenClassIds.Contains(classId))
						{
							seenClassIds.Add(classId);
							CurrentCharacterLongList.Add(npcStorageIt.Current.Key);
						}
					}
				}
				break;
			// Lists every row of the PC class table, not only the classes the player owns.
			case TabType.PC_CLASS:
				M2TableColumn<M2Int, PC_Class_Data>.Enumerator it3 = M2TableDB.PC_Class.rowsByID.GetEnumerator();
				while (it3.MoveNext())
				{
					CurrentCharacterIntList.Add(it3.Current.Key);
				}
				break;
		}
	}

	/// <summary>
	/// Only the NPC and storage tabs have a count label, shown as used over total capacity. The
	/// other tabs hide StorageRoot in OnChangeTab, so their text is left unchanged.
	/// </summary>
	private void UpdateStorageCount()
	{
		switch (PageTabType)
		{
			case TabType.NPC:
				StorageCount.text = M2Util.OutputStringFormat(M2StrID.CHARACTER_CONTENT_COUNT,
															  PlayerData.GetNpcCount(),
															  PlayerData.GetNpcInventoryTotalSize());
				break;
			case TabType.NPC_SOULSTONE:
				break;
			case TabType.NPC_STORAGE:
				StorageCount.text = M2Util.OutputStringFormat(M2StrID.CHARACTER_CONTENT_COUNT,
															  PlayerData.GetNpcStorageCount(),
															  PlayerData.GetNpcStorageTotalSize());
				break;
			case TabType.PC_CLASS:
				break;
		}
	}

	/// <summary>
	/// Refreshes the recycling list. true takes the SortAlphabetically path on CharacterContent,
	/// false takes the ResetChild path.
	/// </summary>
	private void UpdateUI(bool resetPosition)
	{
		if (resetPosition)
		{
			CharacterContent.SortAlphabetically();
		}
		else
		{
			CharacterContent.ResetChild();
		}
	}

	/// <summary>
	/// Central refresh. The flags choose whether to rebuild the count label, the key list, the sort
	/// control and the list view. The row count taken before the rebuild decides the list reset
	/// when listUIReset is false.
	/// </summary>
	private void UpdateUI(bool listUIReset, bool listDataReset, bool listSortReset, bool storageCountReset)
	{
		int beforeListCount = 0;
		if (storageCountReset)
		{
			UpdateStorageCount();
		}

		// The count is read from the list the tab uses; NONE leaves it at 0.
		switch (PageTabType)
		{
			case TabType.NPC:
			case TabType.NPC_STORAGE:
				beforeListCount = CurrentCharacterLongList.Count;
				break;
			case TabType.NPC_SOULSTONE:
			case TabType.PC_CLASS:
				beforeListCount = CurrentCharacterIntList.Count;
				break;
		}

		if (listDataReset)
		{
			UpdateCharListData();
		}

		// Re-initialising the sort control wires RefreshSortList as its callback. Tabs without a
		// sort type, such as PC_CLASS, hide the control.
		if (listSortReset)
		{
			switch (PageTabType)
			{
				case TabType.NPC:
					CharacterSortContent.gameObject.SafeSetActive(true);
					CharacterSortContent.Initialze(CONTENT_SORT_TYPE.NPC_INVENTORY, false, RefreshSortList);
					break;
				case TabType.NPC_SOULSTONE:
					CharacterSortContent.gameObject.SafeSetActive(true);
					CharacterSortContent.Initialze(CONTENT_SORT_TYPE.NPC_SOULSTONE, false, RefreshSortList);
					break;
				case TabType.NPC_STORAGE:
					CharacterSortContent.gameObject.SafeSetActive(true);
					CharacterSortContent.Initialze(CONTENT_SORT_TYPE.NPC_STORAGE, false, RefreshSortList);
					break;
				default:
					CharacterSortContent.gameObject.SafeSetActive(false);
					break;
			}
		}
		else
		{
			// Without a sort reset, the last saved order is reapplied, because UpdateCharListData
			// returns keys in dictionary order. RefreshSortList also calls UpdateUI(false) itself.
			if (ContentSortTypeList.ContainsKey(PageTabType) == true &&
				ContentSortTypeList[PageTabType] != null)
			{
				RefreshSortList(ContentSortTypeList[PageTabType]);
			}
		}

		if (listUIReset)
		{
			UpdateUI(true);
		}
		else
		{
			// Compares the counts to pick the reset kind. For example, 10 NPCs before and 9 after
			// a sale gives true, while an unchanged 10 gives false.
			int afterListCount = 0;

			switch (PageTabType)
			{
				case TabType.NPC:
				case TabType.NPC_STORAGE:
					afterListCount = CurrentCharacterLongList.Count;
					break;
				case TabType.NPC_SOULSTONE:
				case TabType.PC_CLASS:
					afterListCount = CurrentCharacterIntList.Count;
					break;
			}

			UpdateUI(afterListCount != beforeListCount);
		}
	}

	public void UpdateSubTabIndicator()
	{
	}

	/// <summary>
	/// Applies PageTabType to the tab toggles and button visibility, then rebuilds everything for
	/// the new tab.
	/// </summary>
	private void OnChangeTab()
	{
		bool npc = (PageTabType == TabType.NPC);
		bool npcSlot = (PageTabType == TabType.NPC_STORAGE);
		bool soulStone = (PageTabType == TabType.NPC_SOULSTONE);
		bool pc = (PageTabType == TabType.PC_CLASS);

		NpcTab.Value = npc;
		NpcStorageTab.Value = npcSlot;
		NpcSoulStoneTab.Value = soulStone;
		PcClassTab.Value = pc;

		// Deck, class manager and expand buttons are shown only for the local player. StorageRoot
		// is shown by default and hidden per tab below.
		DefenseDeckListener.gameObject.SafeSetActive(PlayerData.IsMine());
		ClassManagerListener.gameObject.SafeSetActive(PlayerData.IsMine());
		StorageRoot.SafeSetActive(true);
		StorageExpandListener.gameObject.SafeSetActive(PlayerData.IsMine());

		switch (PageTabType)
		{
			case TabType.NPC:
				ClearListener.gameObject.SafeSetActive(PlayerData.IsMine());
				break;
			case TabType.NPC_SOULSTONE:
				ClearListener.gameObject.SafeSetActive(PlayerData.IsMine());
				StorageRoot.SafeSetActive(false);
				break;
			case TabType.NPC_STORAGE:
				ClearListener.gameObject.SafeSetActive(PlayerData.IsMine());
				break;
			// The PC class tab has no clear button, count or sort control.
			case TabType.PC_CLASS:
				ClearListener.gameObject.SafeSetActive(false);
				StorageRoot.SafeSetActive(false);
				CharacterSortContent.gameObject.SafeSetActive(false);
				break;
		}

		// 무조건 
		UpdateUI(true, true, true, true);

		UpdateSubTabIndicator();
	}

	/// <summary>
	/// The visited flag is set even on a repeat click, so OnPreDisable still clears this tab's
	/// new-NPC check lists.
	/// </summary>
	private void OnClickNpcTab(GameObject obj)
	{
		mViewNpcTab = true;

		if (PageTabType == TabType.NPC)
		{
			return;
		}

		PageTabType = TabType.NPC;
		OnChangeTab();
	}

	private void OnClickNpcStorageTab(GameObject obj)
	{
		mViewNpcStorageTab = true;

		if (PageTabType == TabType.NPC_STORAGE)
		{
			return;
		}

		PageTabType = TabType.NPC_STORAGE;
		OnChangeTab();
	}

	private void OnClickNpcSoulStoneTab(GameObject obj)
	{
		if (PageTabType == TabType.NPC_SOULSTONE)
		{
			return;
		}

		PageTabType = TabType.NPC_SOULSTONE;
		OnChangeTab();
	}

	private void OnClickPcClassTab(GameObject obj)
	{
		if (PageTabType == TabType.PC_CLASS)
		{
			return;
		}

		PageTabType = TabType.PC_CLASS;
		OnChangeTab();
	}

	private void OnClickDefense(GameObject obj)
	{
		if (PlayerData.IsMine() == false)
		{
			return;
		}

		M2.UI.PushAdditivePage(UIPageKind.Page_PvpDefenceParty);
	}

	private void OnClickClassManager(GameObject obj)
	{
		M2.UI.PushAdditivePage(UIPageKind.Page_Class_Manage);
	}

	private void OnClickCharBook(GameObject obj)
	{
		UIIndicatorHelper.SafeSetVisible(BookIndicator, false);

		PageIllustrations.IllustrationData data = 
			new PageIllustrations.IllustrationData(IllustrationType.NPC, 0, PageIllustrations.TabType.LOOK_TAB);
		M2.UI.PushAdditivePage(UIPageKind.Page_Illustrations, data);
	}

	private void OnClickCharClear(GameObject obj)
	{
		PageClassClear.PageData data = new PageClassClear.PageData(PageClassClear.TabType.RETIRE);
		M2.UI.PushAdditivePage(UIPageKind.Page_Class_Clear, data);
	}

	/// <summary>
	/// Opens the capacity cost check for the tab's storage type, always on Player.Instance. Other
	/// tabs do nothing.
	/// </summary>
	public void OnClickInventoryExtend(GameObject obj)
	{
		switch (PageTabType)
		{
			case TabType.NPC:
				Player.Instance.CheckStorageCost(StorageType.NPC_INVENTORY);
				break;
			case TabType.NPC_STORAGE:
				Player.Instance.CheckStorageCost(StorageType.NPC_STORAGE);
				break;
		}
	}

	/// <summary>
	/// This page is popped before the inventory page is pushed, so the inventory page replaces it
	/// instead of stacking on it.
	/// </summary>
	public void OnClickItemInventory(GameObject obj)
	{
		M2.UI.PopAdditivePage(UIPageKind.Page_CharacterSelect);
		M2.UI.PushAdditivePage(UIPageKind.Page_ItemInventory, new PageItemInventory.PageData(PageItemInventory.TabType.EQUIP_ITEM));
	}

	public void OnClickClassDevelop(GameObject obj)
	{
		PageClassDevelop.PageData data = new PageClassDevelop.PageData(PageClassDevelop.TabType.LEVELUP_TAB, 0);
		M2.UI.PushAdditivePage(UIPageKind.Page_Class_Develop, data);
	}

	/// <summary>
	/// Sort callback from CharacterSortContent, also called directly by UpdateUI. It saves the
	/// order for the active tab, sorts that tab's key list in place and refreshes without a list
	/// reset.
	/// </summary>
	public void RefreshSortList(ContentDetailSortType[] sortList)
	{
		if (ContentSortTypeList.ContainsKey(PageTabType) == false)
		{
			ContentSortTypeList.Add(PageTabType, sortList);
		}
		else
		{
			ContentSortTypeList[PageTabType] = sortList;
		}

		// The PC_CLASS tab saves the order but leaves its int list unsorted.
		switch (PageTabType)
		{
			case TabType.NPC:
				CurrentCharacterLongList.Sort(PlayerData.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_INVENTORY, sortList));
				break;
			case TabType.NPC_SOULSTONE:
				CurrentCharacterIntList.Sort(PlayerData.GetNpcComparisonByNpcSoulStone(CONTENT_SORT_TYPE.NPC_SOULSTONE, sortList));
				break;
			case TabType.NPC_STORAGE:
				CurrentCharacterLongList.Sort(PlayerData.GetNpcComparisonByLong(CONTENT_SORT_TYPE.NPC_STORAGE, sortList));
				break;
		}

		UpdateUI(false);
	}

	/// <summary>
	/// Only the NPC tab is handled. It builds custom sort data from the type, value and direction,
	/// stores its detail order for the tab and sorts the NPC keys with it.
	/// </summary>
	public void RefreshCustomSortList(TabType tabType, CUSTOM_SORT_TYPE type, long value, SORT_TYPE sortType)
	{
		if (tabType == TabType.NPC)
		{
			GSortHelper.SortCustomData customData = GSortHelper.SortCustomData.CreateSortCustomData(CONTENT_SORT_TYPE.NPC_INVENTORY,
				sortType, type, value);

			if (ContentSortTypeList.ContainsKey(tabType) == false)
			{
				ContentSortTypeList.Add(PageTabType, customData.detailSortTypeList);
			}
			else
			{
				ContentSortTypeList[PageTabType] = customData.detailSortTypeList;
			}

			CurrentCharacterLongList.Sort(PlayerData.GetNpcComparisonByLongCharacterNpcSlot(BaseClassEnum.NPC, customData));
			UpdateUI(false);
		}
	}

	/// <summary>
	/// The root listener sits on the slot object itself, so the component is read from obj.
	/// OnClickCharListSlot serves inner listeners and searches parents instead.
	/// </summary>
	public void OnClickCharListSlotRoot(GameObject obj)
	{
		UICharacterSelectSlotBundleData slot = obj.GetComponent<UICharacterSelectSlotBundleData>();
		ShowCharacterInfoPage(slot);
	}

	public void OnClickCharListSlot(GameObject obj)
	{
		UICharacterSelectSlotBundleData slot = obj.GetComponentInParent<UICharacterSelectSlotBundleData>();
		ShowCharacterInfoPage(slot);
	}

	/// <summary>
	/// Clears the slot's badge and opens character info with the tab's saved sort order. Each tab
	/// also marks the slot's db id in its "new" check lists, to be removed later.
	/// </summary>
	private void ShowCharacterInfoPage(UICharacterSelectSlotBundleData slot)
	{
		if (slot == null)
		{
			return;
		}

		switch (PageTabType)
		{
			case TabType.NPC:
				slot.UpdateIndicator(false);
				// Reads the saved order by indexer, so it relies on RefreshSortList having run for
				// this tab, which the sort control set up in UpdateUI provides.
				M2.UI.PushAdditivePage(UIPageKind.Page_CharacterInfo,
									   new PageCharacterInfo.PageData(PlayerData, PageCharacterInfo.TabType.GROWTH_TAB, ContentSortTypeList[PageTabType], slot.ClassData));
				IndicatorMgr.Instance.CharSelect_New_NPC_Grade_1_2.AddRemoveCheckList(slot.DbId);
				IndicatorMgr.Instance.CharSelect_New_NPC_Grade_3_max.AddRemoveCheckList(slot.DbId);
				break;
			case TabType.NPC_SOULSTONE:
				slot.UpdateIndicator(false);
				{
					M2Client.NpcSoulStoneData npcSoulStoneData = slot.ClassData as M2Client.NpcSoulStoneData;
				}

				M2.UI.PushAdditivePage(UIPageKind.Page_CharacterInfo,
									   new PageCharacterInfo.PageData(PlayerData, PageCharacterInfo.TabType.GROWTH_TAB, ContentSortTypeList[PageTabType], slot.ClassData));
				break;
			case TabType.NPC_STORAGE:
				slot.UpdateIndicator(false);
				M2.UI.PushAdditivePage(UIPageKind.Page_CharacterInfo,
									   new PageCharacterInfo.PageData(PlayerData, PageCharacterInfo.TabType.GROWTH_TAB, ContentSortTypeList[PageTabType], slot.ClassData));
				IndicatorMgr.Instance.CharSelect_New_NPC_STORAGE_Grade_1_2.AddRemoveCheckList(slot.DbId);
				IndicatorMgr.Instance.CharSelect_New_NPC_STORAGE_Grade_3_max.AddRemoveCheckList(slot.DbId);
				break;
			// PC classes have no sort order, so an empty array is passed. The deck is redrawn
			// before the info page opens.
			case TabType.PC_CLASS:
				slot.UpdateIndicator(false);
				UpdateMainDeck();
				M2.UI.PushAdditivePage(UIPageKind.Page_CharacterInfo,
									   new PageCharacterInfo.PageData(PlayerData, PageCharacterInfo.TabType.GROWTH_TAB, new ContentDetailSortType[] { }, slot.ClassData));
				IndicatorMgr.Instance.CharSelect_New_PC.AddRemoveCheckList(slot.DbId);
				break;
		}

		UpdateSubTabIndicator();
	}
	
	public void OnClickMainDeckSlotRoot(GameObject obj)
	{
		UICharacterSelectSlotBundleData slot = obj.GetComponent<UICharacterSelectSlotBundleData>();
		ShowMainDeckCharacterInfoPage(slot);
	}

	public void OnClickMainDeckSlot(GameObject obj)
	{
		UICharacterSelectSlotBundleData slot = obj.GetComponentInParent<UICharacterSelectSlotBundleData>();
		ShowMainDeckCharacterInfoPage(slot);
	}

	/// <summary>
	/// Opens info for a deck slot with no sort order. On the PC tab the list is refreshed without
	/// rebuilding data, which reapplies any saved order; the unchanged count means no list reset.
	/// </summary>
	private void ShowMainDeckCharacterInfoPage(UICharacterSelectSlotBundleData slot)
	{
		if (slot == null)
		{
			return;
		}

		slot.UpdateIndicator(false);

		if (PageTabType == TabType.PC_CLASS)
		{
			UpdateUI(false, false, false, false);
		}

		UpdateSubTabIndicator();
		M2.UI.PushAdditivePage(UIPageKind.Page_CharacterInfo,
							   new PageCharacterInfo.PageData(PlayerData, PageCharacterInfo.TabType.GROWTH_TAB, new ContentDetailSortType[] { }, slot.ClassData));
	}

	// packet
	private void AdminCommandAnsPacketHandler(PacketBase recvedPacket)
	{
		UpdateMainDeck();
		UpdateUI(true, true, true, true);
	}

	private void ExtendInventoryAnsPacketHandler(PacketBase recevdPacket)
	{
		GCExtendInventoryAnsPacket packet = recevdPacket as GCExtendInventoryAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			// After a successful capacity extension, only the count label needs updating.
			UpdateUI(false, false, false, true);
		}
	}

	/// <summary>
	/// A deck change moves PCs in or out of slots. The PC list data is rebuilt in place only when
	/// that tab is showing.
	/// </summary>
	private void UpdateDeckAnsPacketHandler(PacketBase packetBase)
	{
		GCUpdateDeckAnsPacket packet = packetBase as GCUpdateDeckAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			UpdateMainDeck();
			if (PageTabType == TabType.PC_CLASS)
			{
				UpdateUI(false, true, false, false);
			}
		}
	}

	/// <summary>
	/// Retire, sell, storage moves and soul stone composition change the NPC collections, so the
	/// active tab is fully rebuilt when they succeed.
	/// </summary>
	private void RetireNpcAnsPacketHandler(PacketBase recvedPacket)
	{
		GCRetireNpcAnsPacket packet = recvedPacket as GCRetireNpcAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			UpdateUI(true, true, true, true);
		}
	}

	private void SellNpcAnsPacketHandler(PacketBase recvedPacket)
	{
		GCSellNpcAnsPacket packet = recvedPacket as GCSellNpcAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			UpdateUI(true, true, true, true);
		}
	}

	private void MoveNpcStorageToInvenAnsPacketHandler(PacketBase recvedPacket)
	{
		GCMoveNpcStorageToInvenAnsPacket packet = recvedPacket as GCMoveNpcStorageToInvenAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			UpdateUI(true, true, true, true);
		}
	}

	/// <summary>
	/// The bulk storage move rebuilds without checking the packet's error code.
	/// </summary>
	private void ManyMoveNpcStorageToInvenAnsPacketHandler(PacketBase recvedPacket)
	{
		UpdateUI(true, true, true, true);
	}

	private void ComposeSoulStoneAssetAnsPacketHandler(PacketBase recvedPacket)
	{
		GCComposeSoulStoneAssetAnsPacket packet = recvedPacket as GCComposeSoulStoneAssetAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			UpdateUI(true, true, true, true);
		}
	}

	/// <summary>
	/// Honor title answers and notices refresh the deck and, on the PC tab, the PC list data, since
	/// slot contents may show the title.
	/// </summary>
	private void CheckHonorTitleExpireAnsPacketHandler(PacketBase recvedPacket)
	{
		GCCheckHonorTitleExpireAnsPacket packet = recvedPacket as GCCheckHonorTitleExpireAnsPacket;
		if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
		{
			UpdateMainDeck();
			if (PageTabType == TabType.PC_CLASS)
			{
				UpdateUI(false, true, false, false);
			}
		}
	}

	private void HonorTitleNotifyPacketHandler(PacketBase recvedPacket)
	{
		GCHonorTitleNotifyPacket packet = recvedPacket as GCHonorTitleNotifyPacket;

		UpdateMainDeck();
		if (PageTabType == TabType.PC_CLASS)
		{
			UpdateUI(false, true, false, false);
		}
	}

	/// <summary>
	/// Recomputes IndicatorMgr's check lists, hides every badge on the page, then shows each badge
	/// whose condition holds.
	/// </summary>
	private void UpdateCharSelectIndicator()
	{
		IndicatorMgr.Instance.UpdateCheckCharSelect_PC();
		IndicatorMgr.Instance.UpdateCheckCharSelect_NPC();
		IndicatorMgr.Instance.UpdateCheckCharSelect_NPC_STORAGE();
		IndicatorMgr.Instance.UpdateCheckCharSelect_EQUIP_ITEM();

		UIIndicatorHelper.SafeSetVisible(MainDeckList[0].Indicator, false);
		UIIndicatorHelper.SafeSetVisible(MainDeckList[1].Indicator, false);
		UIIndicatorHelper.SafeSetVisible(MainDeckList[2].Indicator, false);

		UIIndicatorHelper.SafeSetVisible(ClassManagerIndicator, false);
		UIIndicatorHelper.SafeSetVisible(PcTabIndicator, false);
		UIIndicatorHelper.SafeSetVisible(NpcSoulStoneTabIndicator, false);
		UIIndicatorHelper.SafeSetVisible(NpcStorageTabIndicator, false);
		UIIndicatorHelper.SafeSetVisible(NpcTabIndicator, false);
		UIIndicatorHelper.SafeSetVisible(ItemInventoryIndicator, false);
		UIIndicatorHelper.SafeSetVisible(BookIndicator, false);

		// A deck slot badge needs a filled slot plus any of these: grade up, rebirth, new skill or
		// skill up for that PC.
		var _1_deck =
			PlayerData.DeckData.PcDbId0 > 0 &&
			(IndicatorMgr.Instance.CharSelect_GradeUP_Enable_PC.IsCheckList(PlayerData.DeckData.PcDbId0) ||
			IndicatorMgr.Instance.CharSelect_Rebirth_Enable_PC.IsCheckList(PlayerData.DeckData.PcDbId0) ||
			IndicatorMgr.Instance.IsCharSelect_NewSKill_PC(PlayerData.DeckData.PcDbId0) ||
			IndicatorMgr.Instance.IsCharSelect_SkillUp_Enable_PC(PlayerData.DeckData.PcDbId0, true));
		UIIndicatorHelper.SafeSetVisible(MainDeckList[0].Indicator, _1_deck);

		var _2_deck =
			PlayerData.DeckData.PcDbId1 > 0 &&
			(IndicatorMgr.Instance.CharSelect_GradeUP_Enable_PC.IsCheckList(PlayerData.DeckData.PcDbId1) ||
			IndicatorMgr.Instance.CharSelect_Rebirth_Enable_PC.IsCheckList(PlayerData.DeckData.PcDbId1) ||
			IndicatorMgr.Instance.IsCharSelect_NewSKill_PC(PlayerData.DeckData.PcDbId1) ||
			IndicatorMgr.Instance.IsCharSelect_SkillUp_Enable_PC(PlayerData.DeckData.PcDbId1, true));
		UIIndicatorHelper.SafeSetVisible(MainDeckList[1].Indicator, _2_deck);

		var _3_deck =
			PlayerData.DeckData.PcDbId2 > 0 &&
			(IndicatorMgr.Instance.CharSelect_GradeUP_Enable_PC.IsCheckList(PlayerData.DeckData.PcDbId2) ||
			IndicatorMgr.Instance.CharSelect_Rebirth_Enable_PC.IsCheckList(PlayerData.DeckData.PcDbId2) ||
			IndicatorMgr.Instance.IsCharSelect_NewSKill_PC(PlayerData.DeckData.PcDbId2) ||
			IndicatorMgr.Instance.IsCharSelect_SkillUp_Enable_PC(PlayerData.DeckData.PcDbId2, true));
		UIIndicatorHelper.SafeSetVisible(MainDeckList[2].Indicator, _3_deck);

		// The class manager badge shows when any PC can be acquired.
		var class_Manage = IndicatorMgr.Instance.CharSelect_Acquire_Enable_PC.IsCheckListCount();
		UIIndicatorHelper.SafeSetVisible(ClassManagerIndicator, class_Manage);

		// The PC tab badge shows when any PC check list is non-empty, including the acquire list
		// used by the class manager badge.
		var pcTab =
			IndicatorMgr.Instance.CharSelect_GradeUP_Enable_PC.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_Rebirth_Enable_PC.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_NewSKill_PC.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_SkillUp_Enable_PC_Lv_15.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_New_PC.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_Acquire_Enable_PC.IsCheckListCount();
		UIIndicatorHelper.SafeSetVisible(PcTabIndicator, pcTab);

		var soulStone = IndicatorMgr.Instance.CharSelect_Summon_Enable_NPC_SOULSTONE.IsCheckListCount();
		UIIndicatorHelper.SafeSetVisible(NpcSoulStoneTabIndicator, soulStone);

		var storageTab =
			IndicatorMgr.Instance.CharSelect_New_NPC_STORAGE_Grade_1_2.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_New_NPC_STORAGE_Grade_3_max.IsCheckListCount();
		UIIndicatorHelper.SafeSetVisible(NpcStorageTabIndicator, storageTab);

		var npcTab =
			IndicatorMgr.Instance.CharSelect_New_NPC_Grade_1_2.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_New_NPC_Grade_3_max.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_GradeUP_Enable_NPC.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_NPC.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_NewSKill_NPC.IsCheckListCount() ||
			IndicatorMgr.Instance.CharSelect_SkillUp_Enable_NPC_Lv_15.IsCheckListCount();
		UIIndicatorHelper.SafeSetVisible(NpcTabIndicator, npcTab);

		// Rebuilds the list data and view so each slot's own badge matches the recomputed check
		// lists. The sort control is kept and the saved order reapplied.
		UpdateUI(true, true, false, false);
	}
}
