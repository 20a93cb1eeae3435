/*
 * Runs the item inventory page: a normal-item tab and an equipment tab, each with a row of
 * sub-tabs. A selection flows through OnChangeTab, OnChangeSubTab and UpdateList into
 * SetCurrentItemList, which rebuilds NormalItemTableIdList (item table id and count pairs from
 * Player.Instance assets) or EquipItemDbIdList (equipment database ids) and sorts it for
 * ItemRecyclingContent to draw by index. Awake runs once to register packet handlers, build the
 * tab and category maps and wire buttons; Initialze runs on each enable to choose the starting
 * tab. Server answers refresh the list, and indicator state lives in IndicatorMgr, cleared as tabs
 * and items are visited.
 */
using UnityEngine;
using M2Share.Packet;
using M2Client;
using System.Collections.Generic;
using SytaVia;
using System;
using M2;
using CGPacket = M2Share.Packet.CGPacket;

public class PageItemInventory : PageView
{
	/// <summary>
	/// Top-level tabs; used as PageTabSubTabList keys and as the start tab carried in PageData.
	/// </summary>
	public enum TabType : int
	{
		NORMAL_ITEM = 0,
		EQUIP_ITEM = 1
	}

	/// <summary>
	/// The first four values belong to the normal tab and the rest to the equipment tab, as
	/// PageTabSubTabList in Awake assigns them. ALL has no entry in PageNormalTabItemCategoryList;
	/// SetCurrentItemList merges every sub-tab's categories for it instead.
	/// </summary>
	public enum SubTabType : int
	{
		ALL = 0,

		CUBE,
		CHAR_EXPANDABLES,
		EQUIP_EXPANDABLES,

		EQUIP_ITEM_ALL,
		EQUIP_ITEM_WEAPON,
		EQUIP_ITEM_ARMOR,
		EQUIP_ITEM_ACCESSORY,
		EQUIP_ITEM_OTHER
	}

	public class PageData : PageBaseData
	{
		/// <summary>
		/// Read by Initialze to choose the tab opened first; NORMAL_ITEM is used when no PageData
		/// was set.
		/// </summary>
		public PageItemInventory.TabType PageTabType;

		public PageData(PageItemInventory.TabType pageTabType) : base(UIPageKind.Page_ItemInventory)
		{
			this.PageTabType = pageTabType;
		}
	}

	public UIEventListener WebHelp;

	public UITab NormalItemTab;
	public UITab EquipItemTab;

	public UIIndicator NormalItemTabIndicator;
	public UIIndicator EquipItemTabIndicator;

	/// <summary>
	/// Button slots filled in order by InitialzeSubTabType; slot i shows the i-th sub-tab of the
	/// current tab, and SubTabsIndicator is parallel to it. Awake indexes SubTabs with every
	/// indicator index, so SubTabsIndicator must not be longer than SubTabs.
	/// </summary>
	public UITab[] SubTabs;
	public UIIndicator[] SubTabsIndicator;

	public GameObject NormalItemInventoryInfoRoot;
	public UILabel NormalItemInventoryCountLabel;

	public GameObject EquipItemInventoryInfoRoot;
	public UILabel EquipItemInventoryCountLabel;

	public UIEventListener EquipItemInventoryExtendListener;

	public UIEventListener EquipItemClearListener;

	public UIContentSort EquipItemSort;

	public UIEventListener EquipItemDevelopListener;
	public UIEventListener EquipItemBookListener;

	public UIEventListener CharSelectListener;
	public UIIndicator CharSelectIndicator;

	public UIEventListener CharEquipItemViewListener;
	public GameObject CharEquipItemViewMark;

	/// <summary>
	/// Draws the current list; OnClickInventoryItem reads each slot's key back as an index into
	/// that list.
	/// </summary>
	public UIRecyclingContent ItemRecyclingContent;

	/// <summary>
	/// Current selection, set only by the tab and sub-tab handlers; NonSerialized keeps Unity from
	/// saving these public fields with the scene or prefab.
	/// </summary>
	[NonSerialized]
	public TabType PageTabType;

	[NonSerialized]
	public SubTabType PageSubTabType;

	public GameObject EquipItemInfoRoot;
	public UIItemInfoArrow EquipArrowInfo;

	public UIEventListener EquipItemInfoBackgroundListener;

	/// <summary>
	/// Number of equipment in EQUIP or EQUIP_EXTRA slots, counted only while the equipped-view
	/// toggle is on and zero otherwise.
	/// </summary>
	public int EquipItemInventoryUseCount;
	public int EquipItemInventoryCount;

	/// <summary>
	/// True from Initialze until the first OnChangeSubTab. While set, the tab and sub-tab handlers
	/// skip their early return for an already-selected tab, so the first selection always builds
	/// the list even if PageTabType kept its value from an earlier opening, and leaving a tab does
	/// not clear its indicators.
	/// </summary>
	private bool mIsFirstTabSelect = true;

	/// <summary>
	/// Each entry pairs an item table id (Key) with the owned count (Value); rebuilt by
	/// SetCurrentItemList and indexed by slot key.
	/// </summary>
	public List<M2Int, M2Int> NormalItemTableIdList = new List<M2Int, M2Int>();
	/// <summary>
	/// Database ids of the equipment currently listed, in display order; also the sequence the info
	/// panel's arrows and swipes move through.
	/// </summary>
	public List<M2Int64> EquipItemDbIdList = new List<M2Int64>();

	private PageData mPageData = null;

	/// <summary>
	/// Maps each tab to its ordered sub-tabs; the order sets which slot shows which sub-tab, and
	/// entry 0 is the fallback when the current sub-tab does not belong to the tab.
	/// </summary>
	private Dictionary<TabType, List<SubTabType> > PageTabSubTabList
		= new Dictionary<TabType, List<SubTabType> >(new PageItemInventoryTabTypeComparer ());

	/// <summary>
	/// Maps each normal-tab sub-tab except ALL to the item categories it lists;
	/// GetSubTabTypeByItemCategory also searches it to group items for sorting.
	/// </summary>
	public Dictionary<SubTabType, List<ItemCategory>> PageNormalTabItemCategoryList
		= new Dictionary<SubTabType, List<ItemCategory> > (new PageItemInventorySubTabTypeComparer ());

	/// <summary>
	/// Toggled by the equipped-view button and not reset by Initialze, so it carries across
	/// openings. When on, the equipment list also includes worn items and ignores preset
	/// membership.
	/// </summary>
	private bool mIsEquipItemEquipView = false;
	/// <summary>
	/// Set whenever the equipment tab is clicked during this opening; OnPostDisable then clears the
	/// equipment new-item marks.
	/// </summary>
	private bool mIsEquipItemEquipTabView = false;

	/// <summary>
	/// Last sort order given to RefreshSortInvenList, reused on each rebuild of the equipment list;
	/// null until the first call.
	/// </summary>
	private ContentDetailSortType[] SortList;
	
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_ItemInventory;
	}

	/// <summary>
	/// The as-cast leaves mPageData null for any other data type, and Initialze then opens the
	/// normal tab.
	/// </summary>
	public override void SetPageData(PageBaseData pageData)
	{
		mPageData = pageData as PageData;
	}

	/// <summary>
	/// Reinitialises on every enable, so the tab choice and the info panel reset each time the page
	/// is shown.
	/// </summary>
	public override void OnPostEnable()
	{
		Initialze ();
	}

	/// <summary>
	/// Returns true after hiding an open equipment info panel; returns false when it is already
	/// hidden, leaving the key unhandled here.
	/// </summary>
	bool HandleESC()
	{
		if (EquipItemInfoRoot.gameObject.activeSelf) {
			EquipItemInfoRoot.gameObject.SafeSetActive (false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears the inventory enable indicator always, and the equipment new-item marks only if the
	/// equipment tab was opened, so marks on an unvisited equipment tab remain.
	/// </summary>
	public override void OnPostDisable()
	{
		IndicatorMgr.Instance.RemoveItemInventoryEnable ();

		if (mIsEquipItemEquipTabView) {
			IndicatorMgr.Instance.ClearItemInventory_EquipItem_New ();
		}
	}

	/// <summary>
	/// One-time setup: every packet handler is registered against this component, and the two maps
	/// filled here are read by each tab change, so they must be complete before the first
	/// Initialze.
	/// </summary>
	void Awake()
	{
		PacketHandler.SetPacketHandler (this, M2Share.Packet.CGPacket.CGPacketId.GC_AdminCommandAnsPacketId, AdminCommandAnsPacketHandler);
		PacketHandler.SetPacketHandler (this, M2Share.Packet.CGPacket.CGPacketId.GC_PlayerAssetNotifyPacketId, PlayerAssetNotifyPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_SyncEquipItemNotifyPacketId, SyncEquipItemNotifyPacketHandler);
		PacketHandler.SetPacketHandler (this, M2Share.Packet.CGPacket.CGPacketId.GC_CubeResultAnsPacketId, CubeResultAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UseManyCubeItemAnsPacketId, UseManyCubeItemAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UseItemAnsPacketId, UseItemAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_SellItemListAnsPacketId, SellItemListAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ExpireItemListNotifyPacketId, ExpireItemListNotifyPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UpgradeEquipLevelAnsPacketId, UpgradeEquipLevelAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UpgradeEquipGradeAnsPacketId, UpgradeEquipGradeAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ItemBreakLimitAnsPacketId, ItemBreakLimitAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ConfirmChangeRarityAnsPacketId, ConfirmChangeRarityAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacket.CGPacketId.GC_ConfirmItemAnsPacketId, ConfirmItemAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ItemComposeAnsPacketId, ItemComposeAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_DetermineLevelItemAnsPacketId, DetermineLevelItemAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ItemPowerUpAnsPacketId, ItemPowerUpAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ExtendInventoryAnsPacketId, ExtendInventoryAnsPacketHandler);

		ESCHandler.SetESCHandler (this.gameObject, HandleESC);

		// Normal Tab Item Category List
		PageNormalTabItemCategoryList.Add (SubTabType.CUBE, new List<ItemCategory> ());
		PageNormalTabItemCategoryList [SubTabType.CUBE].Add (ItemCategory.CUBE);

		PageNormalTabItemCategoryList.Add (SubTabType.CHAR_EXPANDABLES, new List<ItemCategory> ());
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.EXP_ITEM_TABLE);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.ITEM_TRAINER);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.PRESET_CHANGE);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.SKILL_SLOT_EXTEND);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.COLOSSEUM_UNARMED_COOLTIME_RESET);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.SKILL_TRAINING);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.CHANGE_JOB_POINT_PROMOTION);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.CHAR_DELETE_CANCEL);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.PLAY_TIME_ALARM);
		PageNormalTabItemCategoryList [SubTabType.CHAR_EXPANDABLES].Add (ItemCategory.USE_ITEM);

		PageNormalTabItemCategoryList.Add (SubTabType.EQUIP_EXPANDABLES, new List<ItemCategory> ());
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.EXP_ITEM_TABLE_FOR_EQUIP);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.ADD_EQUIP_GACHA_AUTO_REFINE_TIME);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.AUTO_ATTACHKIT);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.REFINING_MOUNT);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.EQUIP_CLEAR);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.ATTACH_KIT);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.EQUIP_ATTACH_POINT_RESETTING);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.ADD_EQUIP_GACHA_REFINE_POINT_RETRY);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.CHANGE_GRADE_SELECT);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.RARE_UPGRADE_SELECT);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.ATTACH_KIT_NEW);
		PageNormalTabItemCategoryList [SubTabType.EQUIP_EXPANDABLES].Add (ItemCategory.REBIRTH_POINT_RESETTING);

		// List order fixes the slot order of the sub-tab buttons; ALL and EQUIP_ITEM_ALL come
		// first, so they are the fallback sub-tabs.
		PageTabSubTabList.Add (TabType.NORMAL_ITEM, new List<SubTabType> ());
		PageTabSubTabList [TabType.NORMAL_ITEM].Add (SubTabType.ALL);
		PageTabSubTabList [TabType.NORMAL_ITEM].Add (SubTabType.CUBE);
		PageTabSubTabList [TabType.NORMAL_ITEM].Add (SubTabType.CHAR_EXPANDABLES);
		PageTabSubTabList [TabType.NORMAL_ITEM].Add (SubTabType.EQUIP_EXPANDABLES);

		PageTabSubTabList.Add (TabType.EQUIP_ITEM, new List<SubTabType> ());
		PageTabSubTabList [TabType.EQUIP_ITEM].Add (SubTabType.EQUIP_ITEM_ALL);
		PageTabSubTabList [TabType.EQUIP_ITEM].Add (SubTabType.EQUIP_ITEM_WEAPON);
		PageTabSubTabList [TabType.EQUIP_ITEM].Add (SubTabType.EQUIP_ITEM_ARMOR);
		PageTabSubTabList [TabType.EQUIP_ITEM].Add (SubTabType.EQUIP_ITEM_ACCESSORY);
		PageTabSubTabList [TabType.EQUIP_ITEM].Add (SubTabType.EQUIP_ITEM_OTHER);

		NormalItemTab.EventListener.onClick = OnClickNormalTab;
		EquipItemTab.EventListener.onClick = OnClickEquipItemTab;

		EquipItemClearListener.onClick = OnClickClearEquipItem;

		EquipItemInventoryExtendListener.onClick = OnClickInventoryExtend;

		EquipItemBookListener.onClick = OnClickEquipitemBook;

		CharSelectListener.onClick = OnClickCharSelect;

		CharEquipItemViewListener.onClick = OnClickCharEquipItemView;

		// Drag start records the pointer x and drag end measures against it to swipe between
		// listed equipment.
		EquipArrowInfo.EquipItemSlideListener.onDragStart = OnDragStartInventoryItemInfo;
		EquipArrowInfo.EquipItemSlideListener.onDragEnd = OnDragEndInventoryItemInfo;

		// Registers the character-select indicator with IndicatorMgr and asks for CHARACTER
		// indicator updates.
		CharSelectIndicator.UpdateIndicatorPos (CharSelectListener.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
		IndicatorMgr.Instance.CharSelectIndicator.Add (CharSelectIndicator);
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);

		NormalItemTabIndicator.UpdateIndicatorPos (NormalItemTab.transform);
		EquipItemTabIndicator.UpdateIndicatorPos (EquipItemTab.transform);

		EquipItemInfoBackgroundListener.onClick = OnClickItemInfoClose;

		EquipArrowInfo.EquipInfo.DevelopListener.onClick = OnClickEquipItemDevelop;
		EquipArrowInfo.EquipInfo.CloseListener.onClick = OnClickItemInfoClose;

		EquipArrowInfo.EquipInfo.LockListener.onClick = OnClickItemLock;
		EquipArrowInfo.EquipInfo.UnlockListener.onClick = OnClickItemLock;

		EquipArrowInfo.EquipInfo.ShareListener.onClick = OnClickSelectInfoShare;

		EquipArrowInfo.EquipItemLeftArrowListener.onClick = OnClickEquipItemLeft;
		EquipArrowInfo.EquipItemRightArrowListener.onClick = OnClickEquipItemRight;

		EquipItemDevelopListener.onClick = OnClickItemDevelop;

		for (int i = 0; i < SubTabsIndicator.Length; ++i) {
			SubTabsIndicator [i].UpdateIndicatorPos (SubTabs [i].transform);
		}

		UIWebHelp.SetWebHelp (WebHelp, UIWebHelpKind.NOT_EXIST);


		// IndicatorMgr can call this back to rebuild and redraw the equipment list.
		IndicatorMgr.Instance.Inventory_EquipItem_Refresh_Action = UpdateInventoryEquipItemRefreshIndicator;
	}

	/// <summary>
	/// Resets per-opening state and selects the start tab. mIsFirstTabSelect is set before the tab
	/// click so the click's already-selected guard is bypassed; the handlers get null because they
	/// ignore their GameObject argument.
	/// </summary>
	public void Initialze()
	{
		mIsEquipItemEquipTabView = false;

		EquipItemInfoRoot.SafeSetActive (false);

		mIsFirstTabSelect = true;

		UpdateEquipItemInventoryUseCount ();

		TabType initPageTabType = TabType.NORMAL_ITEM;

		if (mPageData != null) {
			initPageTabType = mPageData.PageTabType;
		}

		switch (initPageTabType) {
		case TabType.NORMAL_ITEM:
			OnClickNormalTab (null);
			break;
		case TabType.EQUIP_ITEM:
			OnClickEquipItemTab (null);
			break;
		}

		// Gives the sort control RefreshSortInvenList as its callback for re-sorting the equipment
		// list with a chosen order.
		EquipItemSort.Initialze (CONTENT_SORT_TYPE.ITEM_INVENTORY, false, RefreshSortInvenList);

		IndicatorMgr.Instance.RemoveItemInventoryEnable ();

		// Restores the equipped-view mark to the toggle state kept from an earlier opening.
		CharEquipItemViewMark.SafeSetActive (mIsEquipItemEquipView);

		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	/// <summary>
	/// Syncs the two tab toggles, shows equipment-only controls on the equipment tab, rebuilds the
	/// sub-tab buttons, then reselects a sub-tab. Example: going from the equipment tab on
	/// EQUIP_ITEM_WEAPON to the normal tab finds WEAPON absent from the normal list, so ALL (entry
	/// 0) is selected. force=true makes OnChangeSubTab rebuild even for an unchanged sub-tab and
	/// skip clearing indicators.
	/// </summary>
	private void OnChangeTab()
	{
		bool isNormalTabActive = (PageTabType == TabType.NORMAL_ITEM)?true:false;
		bool isEquipItemTabActive = (PageTabType == TabType.EQUIP_ITEM)?true:false;

		NormalItemTab.Value = isNormalTabActive;
		EquipItemTab.Value = isEquipItemTabActive;

		EquipItemClearListener.SafeSetActive (isEquipItemTabActive);

		EquipItemSort.SafeSetActive (isEquipItemTabActive);

		EquipItemInventoryInfoRoot.SafeSetActive (isEquipItemTabActive);
		NormalItemInventoryInfoRoot.SafeSetActive (isNormalTabActive);

		CharEquipItemViewListener.SafeSetActive (isEquipItemTabActive);

		InitialzeSubTabType ();

		if (PageTabSubTabList[PageTabType].Contains(PageSubTabType))
		{
			OnChangeSubTab (PageSubTabType, true);
		}
		else
		{
			OnChangeSubTab (PageTabSubTabList[PageTabType][0], true);
		}
			
		UpdateTabIndicator ();
	}

	/// <summary>
	/// Leaving the equipment tab clears its new-item marks; a repeat click on the active tab does
	/// nothing after the first selection.
	/// </summary>
	public void OnClickNormalTab(GameObject obj)
	{
		if (!mIsFirstTabSelect && PageTabType == TabType.EQUIP_ITEM) {
			IndicatorMgr.Instance.ClearItemInventory_EquipItem_New ();
			UIIndicatorHelper.SafeSetVisible (EquipItemTabIndicator, false);
		}

		if (PageTabType == TabType.NORMAL_ITEM && !mIsFirstTabSelect) {
			return;
		}

		PageTabType = TabType.NORMAL_ITEM;

		UIIndicatorHelper.SafeSetVisible (NormalItemTabIndicator, false);

		OnChangeTab ();
	}

	public void OnClickEquipItemTab(GameObject obj)
	{
		// Set before the guard, so even an ignored click on the active tab counts as having viewed
		// the equipment tab.
		mIsEquipItemEquipTabView = true;

		if (!mIsFirstTabSelect && PageTabType == TabType.NORMAL_ITEM) {
			IndicatorMgr.Instance.ClearItemInventory_NormalItem ();
			UIIndicatorHelper.SafeSetVisible (NormalItemTabIndicator, false);
		}

		if (PageTabType == TabType.EQUIP_ITEM && !mIsFirstTabSelect) {
			return;
		}

		PageTabType = TabType.EQUIP_ITEM;

		UIIndicatorHelper.SafeSetVisible (EquipItemTabIndicator, false);

		UpdateInventoryCount ();

		OnChangeTab ();
	}

	/// <summary>
	/// Hides the active tab's indicator and shows the other tab's from IndicatorMgr state.
	/// </summary>
	public void UpdateTabIndicator()
	{
		if (PageTabType == TabType.NORMAL_ITEM) {
			UIIndicatorHelper.SafeSetVisible (NormalItemTabIndicator, false);

			UIIndicatorHelper.SafeSetVisible (EquipItemTabIndicator, IndicatorMgr.Instance.IsItemInventory_EquipItem_New ());
		} else {
			UIIndicatorHelper.SafeSetVisible (NormalItemTabIndicator, IndicatorMgr.Instance.IsNormalItemInventoryEnable ());

			UIIndicatorHelper.SafeSetVisible (EquipItemTabIndicator, false);
		}
	}

	/// <summary>
	/// Equipment shows used/total with group separators, e.g. 1234 and 1500 give "1,234/1,500"
	/// under an English culture; the normal label shows how many distinct item entries are listed,
	/// not their total quantity.
	/// </summary>
	public void UpdateInventoryCount()
	{
		if (PageTabType == TabType.EQUIP_ITEM) {
			EquipItemInventoryCountLabel.text = string.Format ("{0:n0}/{1:n0}", 
				Player.Instance.GetUsingInventoryCount (), Player.Instance.GetInventoryTotalSize ());
		} else if (PageTabType == TabType.NORMAL_ITEM) {
			NormalItemInventoryCountLabel.text = GUIHelper.GetLabelByNumberFormat (NormalItemTableIdList.Count);
		}
	}

	/// <summary>
	/// Hides every slot, then shows one per sub-tab of the current tab with its click handler and
	/// label; sub-tabs beyond SubTabs.Length get no slot.
	/// </summary>
	private void InitialzeSubTabType()
	{
		List<SubTabType> subTabType = PageTabSubTabList [PageTabType];

		for (int i = 0; i < SubTabs.Length; ++i) {
			SubTabs [i].SafeSetActive (false);
		}

		for (int i = 0; i < subTabType.Count; ++i)
		{
			if (i >= SubTabs.Length) {
				break;
			}

			// Copied into a variable declared inside the loop so each click handler keeps its own
			// sub-tab; capturing i would leave every handler reading the loop's final value.
			SubTabType subType = subTabType [i];

			SubTabs [i].SafeSetActive (true);
			SubTabs [i].EventListener.onClick = (GameObject obj) => {
				OnChangeSubTab (subType);
			};

			switch (subTabType[i])
			{
			case SubTabType.CUBE:
				SubTabs [i].Label = M2Util.OutputString (M2StrID.EXPANDABLES_CUBE_TAB, StringType.UI);
				break;
			case SubTabType.EQUIP_EXPANDABLES:
				SubTabs [i].Label = M2Util.OutputString (M2StrID.EXPANDABLES_EQUIP_ITEM_TAB, StringType.UI);
				break;
			case SubTabType.CHAR_EXPANDABLES:
				SubTabs [i].Label = M2Util.OutputString (M2StrID.EXPANDABLES_CHAR_ITEM_TAB, StringType.UI);
				break;
			case SubTabType.ALL:
				// Provisional: UpdateSubTabIndicator, run later through UpdateList, hides this
				// again while ALL is the selected sub-tab.
				UIIndicatorHelper.SafeSetVisible (SubTabsIndicator [i], IndicatorMgr.Instance.IsNormalItemInventoryEnable ());
				SubTabs [i].Label = M2Util.OutputString (M2StrID.UICHARACTER_DESELECT_LABEL_1, StringType.UI);
				break;
			case SubTabType.EQUIP_ITEM_ALL:
				SubTabs [i].Label = M2Util.OutputString (M2StrID.UICHARACTER_DESELECT_LABEL_1, StringType.UI);
				break;
			case SubTabType.EQUIP_ITEM_WEAPON:
				SubTabs [i].Label = M2Util.OutputString (M2StrID.UICHARACTER_DESELECT_LABEL, StringType.UI);
				break;
			case SubTabType.EQUIP_ITEM_ARMOR:
				SubTabs [i].Label = M2Util.OutputString (M2StrID.CODE_COMMON_TEXT_SLOT_ARMOR_SOHRT, StringType.UI);
				break;
			case SubTabType.EQUIP_ITEM_ACCESSORY:
				SubTabs [i].Label = M2Util.OutputString (M2StrID.UICHARACTER_DESELECT_LABEL_0, StringType.UI);
				break;
			case SubTabType.EQUIP_ITEM_OTHER:
				SubTabs [i].Label = M2Util.OutputString (M2StrID._ETCTAB_LABEL, StringType.UI);
				break;
			}
		}
	}

	/// <summary>
	/// Only the two all-items sub-tabs carry indicators, shown while another sub-tab is selected
	/// and IndicatorMgr reports something; every other sub-tab's indicator is hidden.
	/// </summary>
	public void UpdateSubTabIndicator()
	{
		List<SubTabType> subTabType = PageTabSubTabList [PageTabType];

		for (int i = 0; i < subTabType.Count; ++i)
		{
			if (i >= SubTabsIndicator.Length) {
				break;
			}

			switch (subTabType[i])
			{
			case SubTabType.ALL:
				if (PageSubTabType != SubTabType.ALL) {
					UIIndicatorHelper.SafeSetVisible (SubTabsIndicator [i], IndicatorMgr.Instance.IsNormalItemInventoryEnable ());
				} else {
					UIIndicatorHelper.SafeSetVisible (SubTabsIndicator [i], false);
				}

				break;

			case SubTabType.EQUIP_ITEM_ALL:
				if (PageSubTabType != SubTabType.EQUIP_ITEM_ALL) {
					UIIndicatorHelper.SafeSetVisible (SubTabsIndicator [i], IndicatorMgr.Instance.IsEquipItemItemInventoryEnable ());
				} else {
					UIIndicatorHelper.SafeSetVisible (SubTabsIndicator [i], false);
				}

				break;

			case SubTabType.CUBE:
			case SubTabType.CHAR_EXPANDABLES:
			case SubTabType.EQUIP_EXPANDABLES:
			case SubTabType.EQUIP_ITEM_WEAPON:
			case SubTabType.EQUIP_ITEM_ARMOR:
			case SubTabType.EQUIP_ITEM_ACCESSORY:
			case SubTabType.EQUIP_ITEM_OTHER:
				UIIndicatorHelper.SafeSetVisible (SubTabsIndicator [i], false);
				break;
			}
		}
	}

	/// <summary>
	/// User clicks arrive unforced and are ignored when repeating the current sub-tab, except on
	/// the first selection. Forced calls from OnChangeTab always rebuild but keep indicators, while
	/// user clicks clear the current tab's marks.
	/// </summary>
	private void OnChangeSubTab(SubTabType subTabType, bool force = false)
	{
		if (!force && PageSubTabType == subTabType && !mIsFirstTabSelect) {
			return;
		}

		mIsFirstTabSelect = false;

		PageSubTabType = subTabType;

		// Sets slot values by position in the current tab's sub-tab list, matching how
		// InitialzeSubTabType filled the slots.
		for (int i = 0; i < PageTabSubTabList[PageTabType].Count; ++i) {
			if (PageTabSubTabList [PageTabType] [i] == PageSubTabType) {
				SubTabs [i].Value = true;
			} else {
				SubTabs [i].Value = false;
			}
		}

		if (!force)
		{
			if (PageTabType == TabType.NORMAL_ITEM) {
				IndicatorMgr.Instance.ClearItemInventory_NormalItem ();
			} else if (PageTabType == TabType.EQUIP_ITEM) {
				IndicatorMgr.Instance.ClearItemInventory_EquipItem_New ();
			}
		}

		// Passes true so the view starts over for the new sub-tab.
		UpdateList (true);
	}

	/// <summary>
	/// Rebuilds and sorts the current list, redraws it, then refreshes sub-tab indicators and
	/// counts. Tab and view changes pass resetPosition true; refreshes after server answers pass
	/// false and use ResetChild instead.
	/// </summary>
	public void UpdateList(bool resetPosition)
	{
		SetCurrentItemList ();

		if (resetPosition) {
			ItemRecyclingContent.SortAlphabetically ();
		} else {
			ItemRecyclingContent.ResetChild ();
		}

		UpdateSubTabIndicator ();

		UpdateInventoryCount ();
	}

	/// <summary>
	/// Counts worn equipment (EQUIP or EQUIP_EXTRA slots) in Player.Instance.Equips; always zero
	/// while the equipped view is off.
	/// </summary>
	public void UpdateEquipItemInventoryUseCount()
	{
		if (mIsEquipItemEquipView == false) {
			EquipItemInventoryUseCount = 0;
			return;
		}

		EquipItemInventoryUseCount = 0;
		foreach (KeyValuePair<M2Int64, M2Client.EquipItem> keyValue in Player.Instance.Equips) {
			M2Client.EquipItem equipItem = keyValue.Value;

			if (equipItem.InvenType == ItemInventoryType.EQUIP ||
			    equipItem.InvenType == ItemInventoryType.EQUIP_EXTRA) {
				EquipItemInventoryUseCount++;
			}
		}
	}
	
	/// <summary>
	/// Both lists are cleared first, so afterwards only the list for the current tab holds entries.
	/// </summary>
	public void SetCurrentItemList()
	{
		NormalItemTableIdList.Clear ();
		EquipItemDbIdList.Clear ();

		if (PageTabType == TabType.NORMAL_ITEM) {

			if (PageSubTabType == SubTabType.ALL) {

				// For ALL, walks every SubTabType and merges the category lists of those that have
				// one; merge order does not matter since the result is sorted below.
				List<SubTabType> keyList = M2Util.GetListToEnum<SubTabType> ();

				for (int i = 0; i < keyList.Count; ++i) {

					if (!PageNormalTabItemCategoryList.ContainsKey (keyList [i])) {
						continue;
					}

					List<ItemCategory> itemCategoryList = PageNormalTabItemCategoryList [keyList [i]];

					for (int j = 0; j < itemCategoryList.Count; ++j) {
						List<M2Int, M2Int> itemList = GetCurrentItemCategoryList (itemCategoryList [j]);
						NormalItemTableIdList.AddRange (itemList);
					}
				}

			} else {
				
				// The indexer needs PageSubTabType to be a normal-tab sub-tab; OnChangeTab ensures
				// this by falling back to the tab's first sub-tab.
				List<ItemCategory> itemCategoryList = PageNormalTabItemCategoryList [PageSubTabType];

				for (int j = 0; j < itemCategoryList.Count; ++j) {
					List<M2Int, M2Int> itemList = GetCurrentItemCategoryList (itemCategoryList [j]);
					NormalItemTableIdList.AddRange (itemList);
				}
			}

			NormalItemTableIdList.Sort (SortNormalItemTableIdList);
		} else if (PageTabType == TabType.EQUIP_ITEM) {
			// Unworn items in the inventory show always with the equipped view on, and otherwise
			// only when no preset uses them; worn items show only with the equipped view on; any
			// other inventory type never shows. The sub-tab's slot filter then applies.
			foreach (KeyValuePair<M2Int64, M2Client.EquipItem> keyValue1 in Player.Instance.Equips) {
				bool isActiveList = false;
				M2Client.EquipItem equipItem = keyValue1.Value;
				if (equipItem.InvenType == SytaVia.ItemInventoryType.INVENTORY) {
					if (mIsEquipItemEquipView) {
						isActiveList = true;
					} else if (!Player.Instance.IsPresetEquipmentPcClassData (equipItem.EquipItemDbId)) {
						isActiveList = true;
					}
				} else {
					if(mIsEquipItemEquipView) {
						if (equipItem.InvenType == SytaVia.ItemInventoryType.EQUIP ||
							equipItem.InvenType == SytaVia.ItemInventoryType.EQUIP_EXTRA) {
							isActiveList = true;
						}
					}
				}
				if (isActiveList && IsCorrectType (equipItem.EquipType)) {
					EquipItemDbIdList.Add (equipItem.EquipItemDbId);
				}
				
			}
			// Sorts with the last chosen order, or the default order when none has been chosen
			// yet.
			RefreshSortInvenList (SortList);
		}
	}

	/// <summary>
	/// Orders normal items: cubes first, then CHAR_EXPANDABLES items, then the rest. Between two
	/// cubes, one the player can use (count at least USE_COUNT) comes first, e.g. count 5 with
	/// USE_COUNT 3 before count 1 with USE_COUNT 3, then a CUBE UI category before FRAGMENT.
	/// Remaining ties go by higher ItemCategory value, then higher GRADE, then lower ID; 0 is
	/// returned only for equal IDs.
	/// </summary>
	private int SortNormalItemTableIdList(KeyValuePair<M2Int, M2Int> x, KeyValuePair<M2Int, M2Int> y)
	{
		int aItemTableId = (int)x.Key;
		int bItemTableId = (int)y.Key;

		Item_Data aItemData = M2TableDB.Item.GetDataByID (aItemTableId);
		Item_Data bItemData = M2TableDB.Item.GetDataByID (bItemTableId);

		ItemCategory aItemCategory = (ItemCategory)(-1);
		ItemCategory bItemCategory = (ItemCategory)(-1);

		GItemHelper.TryGetItemCategoryById (aItemTableId, out aItemCategory);
		GItemHelper.TryGetItemCategoryById (bItemTableId, out bItemCategory);

		int aItemCount = Player.Instance.GetAsset (aItemTableId);
		int bItemCount = Player.Instance.GetAsset (bItemTableId);

		SubTabType aSubTabType = GetSubTabTypeByItemCategory (aItemCategory);
		SubTabType bSubTabType = GetSubTabTypeByItemCategory (bItemCategory);

		if (aSubTabType == SubTabType.CUBE && bSubTabType != SubTabType.CUBE) {
			return -1;
		}

		if (aSubTabType != SubTabType.CUBE && bSubTabType == SubTabType.CUBE) {
			return 1;
		}

		if (aSubTabType == SubTabType.CHAR_EXPANDABLES && bSubTabType != SubTabType.CHAR_EXPANDABLES) {
			return -1;
		}

		if (aSubTabType != SubTabType.CHAR_EXPANDABLES && bSubTabType == SubTabType.CHAR_EXPANDABLES) {
			return 1;
		}

		if (aItemCategory == ItemCategory.CUBE && bItemCategory == ItemCategory.CUBE) {

			Cube_Data aCubeData = M2TableDB.Cube.GetDataByNAME (aItemData.NAME);
			Cube_Data bCubeData = M2TableDB.Cube.GetDataByNAME (bItemData.NAME);

			if (aItemCount >= aCubeData.USE_COUNT && bItemCount < bCubeData.USE_COUNT) {
				return -1;
			}

			if (aItemCount < aCubeData.USE_COUNT && bItemCount >= bCubeData.USE_COUNT) {
				return 1;
			}

			if (aCubeData.UI_CATEGORY == "CUBE" && bCubeData.UI_CATEGORY == "FRAGMENT") {
				return -1;
			}

			if (aCubeData.UI_CATEGORY == "FRAGMENT" && bCubeData.UI_CATEGORY == "CUBE") {
				return 1;
			}
		}

		if (aItemCategory > bItemCategory) {
			return -1;
		}

		if (aItemCategory < bItemCategory) {
			return 1;
		}

		if (aItemData.GRADE > bItemData.GRADE) {
			return -1;
		}

		if (aItemData.GRADE < bItemData.GRADE) {
			return 1;
		}

		if (aItemData.ID < bItemData.ID) {
			return -1;
		}

		if (aItemData.ID > bItemData.ID) {
			return 1;
		}

		return 0;
	}

	/// <summary>
	/// Returns the first sub-tab whose category list contains the category, or ALL when none does;
	/// the sorter then ranks such items after cubes and CHAR_EXPANDABLES items.
	/// </summary>
	private SubTabType GetSubTabTypeByItemCategory(ItemCategory category)
	{
		foreach (KeyValuePair<SubTabType, List<ItemCategory> > keyValue in PageNormalTabItemCategoryList) {
			if (keyValue.Value.Contains (category)) {
				return keyValue.Key;
			}
		}

		return SubTabType.ALL;
	}

	/// <summary>
	/// Categories rejected by IsNormalItemInventoryCategory yield an empty list. Entries with a
	/// count of zero or less are dropped, and the rest are sorted by table id.
	/// </summary>
	public List<M2Int, M2Int> GetCurrentItemCategoryList(ItemCategory category)
	{
		Dictionary<M2Int, M2Int> itemCountList = new Dictionary<M2Int, M2Int>();

		if (GItemHelper.IsNormalItemInventoryCategory (category)) {
			itemCountList = Player.Instance.GetAllAssetByItemCategory (category);
		}

		List<M2Int, M2Int> itemTableIdList = new List<M2Int, M2Int> ();
		foreach (KeyValuePair<M2Int, M2Int> pair in itemCountList) {
			if (pair.Value > 0) {
				itemTableIdList.Add (pair.Key, pair.Value);
			}
		}

		itemTableIdList.Sort (Player.Instance.GetItemComparison (new ItemSortType[]{ ItemSortType.ItemTableId }));

		return itemTableIdList;
	}

	/// <summary>
	/// Maps the equipment sub-tab to the slots it accepts, e.g. WEAPON takes an equip type that
	/// fits either hand. EQUIP_ITEM_ALL accepts everything, and normal-tab sub-tabs accept nothing.
	/// </summary>
	private bool IsCorrectType(SytaVia.ItemEquipType equipType)
	{
		switch(PageSubTabType) {
		case SubTabType.EQUIP_ITEM_WEAPON: 
			return GItemHelper.IsCorrectType (ClassEquipSlot.LHAND, equipType) || GItemHelper.IsCorrectType (ClassEquipSlot.RHAND, equipType);
		case SubTabType.EQUIP_ITEM_ARMOR: 
			return GItemHelper.IsCorrectType (ClassEquipSlot.UPPER, equipType);
		case SubTabType.EQUIP_ITEM_ACCESSORY: 
			return GItemHelper.IsCorrectType (ClassEquipSlot.NECK, equipType) || 
				GItemHelper.IsCorrectType (ClassEquipSlot.RING, equipType) ||
				GItemHelper.IsCorrectType (ClassEquipSlot.EAR, equipType) ||
				GItemHelper.IsCorrectType (ClassEquipSlot.SIGN, equipType);

		case SubTabType.EQUIP_ITEM_OTHER: 
			return GItemHelper.IsCorrectType (ClassEquipSlot.LOWER, equipType) ||
			GItemHelper.IsCorrectType (ClassEquipSlot.CANE, equipType) ||
			GItemHelper.IsCorrectType (ClassEquipSlot.ARTIFACT, equipType);

		case SubTabType.EQUIP_ITEM_ALL: 
			return true;
		}

		return false;
	}

	/// <summary>
	/// A null order is replaced by the default list for the sort control's content type. The order
	/// is kept in SortList for later rebuilds, and only the equipment list is sorted before the
	/// redraw.
	/// </summary>
	public void RefreshSortInvenList(ContentDetailSortType[] sortType)
	{
		if( sortType == null )
			sortType     = GSortHelper.GetContentDetailSortTypeList(EquipItemSort.ContentSortType);
        
		SortList = sortType;
		EquipItemDbIdList.Sort (Player.Instance.GetEquipItemComparison (SortList));
		ItemRecyclingContent.ResetChild ();
	}
	
	public void OnClickInventoryItem(GameObject obj)
	{
		UISlot slot = obj.GetComponent<UISlot>();

		// The slot key is the entry's index in the current tab's list; a negative key is ignored.
		if (PageTabType == TabType.NORMAL_ITEM) {
			int index = (int)slot.Key;
			if (index < 0)
				return;

			M2Int key = NormalItemTableIdList [index].Key;

			int curItemTableId = key;

			Item_Data itemData = M2TableDB.Item.GetDataByID (curItemTableId);

			ItemCategory itemCategory = itemData.CATEGORY.ToEnumFast ((ItemCategory)(-1));

			if (itemCategory == ItemCategory.CUBE) {
				
				Cube_Data cubeData = M2TableDB.Cube.GetDataByNAME (itemData.NAME);

				CubeSelectType selectType = cubeData.SELECT.ToEnumFast (CubeSelectType.NONE);

				// Cubes with these select types open the artifact selection page; other cubes and
				// all other items open the item info page with their table id and owned count.
				if (selectType == CubeSelectType.RANDOM_FRAGMENT
					|| selectType == CubeSelectType.SELECT_ONLY_ITEM
					|| selectType == CubeSelectType.RANDOM_ARTIFACT) {

					PageSelectArtifactInfo.PageData pageData = new PageSelectArtifactInfo.PageData (curItemTableId);
					M2.UI.PushAdditivePage (UIPageKind.Page_SelectArtifactInfo, pageData);
				} else {
					PageItemInfo.PageItemData pageData = new PageItemInfo.PageItemData (curItemTableId, (int)NormalItemTableIdList[index].Value);
					M2.UI.PushAdditivePage (UIPageKind.Page_Item_Info, pageData);
				}
			} else {
				PageItemInfo.PageItemData pageData = new PageItemInfo.PageItemData (curItemTableId, (int)NormalItemTableIdList [index].Value);
				M2.UI.PushAdditivePage (UIPageKind.Page_Item_Info, pageData);
			}

			// Clears this item's new mark both in IndicatorMgr and on the slot.
			IndicatorMgr.Instance.RemoveItemInventory_NormalItem (curItemTableId);
			slot.SetIndicator (false);
		} else {
			int index = (int)slot.Key;

			if (index < 0)
				return;

			// Clears the equipment new mark, but the slot keeps an indicator if the item is on any
			// of the grade-up, compose or break-limit check lists.
			IndicatorMgr.Instance.RemoveItemInventory_EquipItem_New ((long)EquipItemDbIdList[index]);

			bool hasChangeGradeChangeCard = false;

			if (IndicatorMgr.Instance.CharSelect_GradeUP_Enable_EQUIP_ITEM.IsCheckList ((long)EquipItemDbIdList[index]) ||
				IndicatorMgr.Instance.CharSelect_Compose_Enable_EQUIP_ITEM.IsCheckList ((long)EquipItemDbIdList [index]) ||
				IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_EQUIP_ITEM.IsCheckList ((long)EquipItemDbIdList [index])
				) {
				hasChangeGradeChangeCard = true;
			}

			slot.SetIndicator (hasChangeGradeChangeCard);

			ShowItemInfoByEquipItemDbId ((long)EquipItemDbIdList [index]);
		}
	}

	/// <summary>
	/// Ids of zero or less are ignored. Otherwise opens the info panel, disables its position
	/// tween, clears it with SetEmpty and fills it from the player's equipment data, then sets the
	/// arrows from the list length and refreshes lock, develop and sell controls.
	/// </summary>
	public void ShowItemInfoByEquipItemDbId(long equipItemDbId)
	{
		if (equipItemDbId <= 0) {
			return;
		}

		EquipItemInfoRoot.SafeSetActive (true);

		TweenPosition equipInfoTween = EquipArrowInfo.EquipInfo.GetComponent<TweenPosition> ();

		if (equipInfoTween != null) {
			equipInfoTween.enabled = false;
		}

		M2Client.EquipItem curEquipData = Player.Instance.GetEquipDataByEquipItemDbId (equipItemDbId);
		int curItemTableId = curEquipData.ItemTableId;

		// Equip Info Setting
		EquipArrowInfo.EquipInfo.SetEmpty ();
		EquipArrowInfo.EquipInfo.EquipItemDbId = curEquipData.EquipItemDbId;
		EquipArrowInfo.EquipInfo.SetEquipDesc (curEquipData, false);
		EquipArrowInfo.EquipInfo.SetItemSlotSetBoxColliderEnable (false);
		EquipArrowInfo.EquipInfo.CheckEquipNUnequipListener (false);

		// Arrow Setting
		EquipArrowInfo.ShowArrow (EquipItemDbIdList.Count);

		EquipArrowInfo.EquipInfo.SetItemLock (curEquipData.Lock);

		EquipArrowInfo.EquipInfo.CheckDevelopListener ();
		EquipArrowInfo.EquipInfo.CheckSellListener ();
		EquipArrowInfo.EquipInfo.UpdateDevelopIndicator ();
	}

	private void OnDragStartInventoryItemInfo(GameObject obj)
	{
		EquipArrowInfo.SetDragX (Input.mousePosition.x);
	}

	private void OnDragEndInventoryItemInfo(GameObject obj)
	{
		// Drag distance in pixels from the recorded start; e.g. start 500, end 480 gives -20,
		// below -3, so isLeft is false. Any result of -3 or more, including no movement, gives
		// true; RefreshItemInfo also receives dragX.
		float dragX = Input.mousePosition.x - EquipArrowInfo.DragX;

		bool isLeft = (dragX < -3.0f) ? false : true;

		EquipArrowInfo.RefreshItemInfo (isLeft, dragX, (long)EquipArrowInfo.EquipInfo.EquipItemDbId, EquipItemDbIdList, Player.Instance, UpdateSwipeUI);
	}

	/// <summary>
	/// Callback from RefreshItemInfo with the equipment now shown: fills the panel, clears its new
	/// mark and redraws the list so slot marks match.
	/// </summary>
	public void UpdateSwipeUI(long dbId)
	{
		M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId (dbId);

		ShowItemInfoByEquipItemDbId (dbId);

		IndicatorMgr.Instance.RemoveItemInventory_EquipItem_New ((long)equipItem.EquipItemDbId);

		ItemRecyclingContent.ResetChild ();
	}

	public void OnClickEquipitemBook(GameObject obj)
	{
		PageIllustrations.IllustrationData pageData = new PageIllustrations.IllustrationData (
			IllustrationType.EQUIP, 0, PageIllustrations.TabType.LOOK_TAB);

		M2.UI.PushAdditivePage (UIPageKind.Page_Illustrations, pageData);
	}

	public void OnClickCharSelect(GameObject obj)
	{
		// Closes this page before pushing character select in its place.
		M2.UI.PopAdditivePage (UIPageKind.Page_ItemInventory);
		M2.UI.PushAdditivePage (UIPageKind.Page_CharacterSelect, null);
	}

	/// <summary>
	/// Flips the equipped view, recounts worn items and rebuilds the list from the top.
	/// </summary>
	public void OnClickCharEquipItemView(GameObject obj)
	{
		mIsEquipItemEquipView = !mIsEquipItemEquipView;
		CharEquipItemViewMark.SafeSetActive (mIsEquipItemEquipView);

		UpdateEquipItemInventoryUseCount ();
		UpdateList (true);
	}

	public void OnClickInventoryExtend(GameObject obj)
	{
		Player.Instance.CheckStorageCost (StorageType.INVENTORY, false, false);
	}
		
	public void OnClickClearEquipItem(GameObject obj)
	{
		PageItemSelectSell.PageData pageData = new PageItemSelectSell.PageData (Player.Instance);

		M2.UI.PushAdditivePage (UIPageKind.Page_Item_Select_Sell, pageData);
	}

	public void OnClickItemInfoClose(GameObject obj)
	{
		EquipItemInfoRoot.SafeSetActive (false);
	}

	/// <summary>
	/// Flips the lock of the shown equipment in local data; for equipment with OwnerType NONE the
	/// sell control is rechecked, then the panel is redrawn. SaveItemLocks and the list refresh run
	/// even when no equipment was found.
	/// </summary>
	public void OnClickItemLock(GameObject obj)
	{
		M2Client.EquipItem equipItem = Player.Instance.GetEquipDataByEquipItemDbId ((long)EquipArrowInfo.EquipInfo.EquipItemDbId);

		if (equipItem != null) {
			bool curLock = !equipItem.Lock;

			equipItem.Lock = curLock;

			if (equipItem.OwnerType == EquipOwnerType.NONE) {
				EquipArrowInfo.EquipInfo.CheckSellListener ();
			}

			ShowItemInfoByEquipItemDbId ((long)equipItem.EquipItemDbId);
		}

		Player.Instance.SaveItemLocks ();

		UpdateList (false);
	}

	public void OnClickEquipItemLeft(GameObject obj)
	{
		// The arrows reuse the swipe path with a fixed distance: left as isLeft true with +100,
		// right as false with -100, the same sign rule OnDragEndInventoryItemInfo applies.
		EquipArrowInfo.RefreshItemInfo (true, 100, (long)EquipArrowInfo.EquipInfo.EquipItemDbId, EquipItemDbIdList, Player.Instance, UpdateSwipeUI);
	}

	public void OnClickEquipItemRight(GameObject obj)
	{
		EquipArrowInfo.RefreshItemInfo (false, -100, (long)EquipArrowInfo.EquipInfo.EquipItemDbId, EquipItemDbIdList, Player.Instance, UpdateSwipeUI);
	}

	public void OnClickItemDevelop(GameObject obj)
	{
		// Opens the develop page's level-up tab with id 0, where OnClickEquipItemDevelop passes
		// the shown equipment's id.
		PageItemDevelop.PageData pageData = new PageItemDevelop.PageData (PageItemDevelop.TabType.LEVELUP_TAB, 0);
		M2.UI.PushAdditivePage (UIPageKind.Page_Item_Develop, pageData);
	}

	public void OnClickEquipItemDevelop(GameObject obj)
	{
		// Hides the info panel and its develop indicator before opening the develop page for the
		// shown equipment.
		EquipItemInfoRoot.SafeSetActive (false);

		EquipArrowInfo.EquipInfo.RemoveDevelopIndicator ();

		PageItemDevelop.PageData pageData = new PageItemDevelop.PageData (PageItemDevelop.TabType.LEVELUP_TAB, EquipArrowInfo.EquipInfo.EquipItemDbId);
		M2.UI.PushAdditivePage (UIPageKind.Page_Item_Develop, pageData);
	}

	public void OnClickSelectInfoShare(GameObject obj)
	{
		if (EquipArrowInfo.EquipInfo == null) {
			return;
		}

		PageBoastItem.PageData pagedata = new PageBoastItem.PageData ((long)EquipArrowInfo.EquipInfo.EquipItemDbId);

		M2.UI.PushAdditivePage (UIPageKind.Page_BoastItem, pagedata);
	}

	void CubeResultAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCCubeResultAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCCubeResultAnsPacket;

		// Refreshes only on success, keeping the list's view and recomputing both tab indicators.
		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
			UpdateTabIndicator ();
		}
	}

	void UseManyCubeItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUseManyCubeItemAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
			UpdateTabIndicator ();
		}
	}

	void UseItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCUseItemAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUseItemAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
			UpdateTabIndicator ();
		}
	}

	void ExtendInventoryAnsPacketHandler(SytaVia.PacketBase recevdPacket)
	{
		M2Share.Packet.CGPacket.GCExtendInventoryAnsPacket packet = recevdPacket as M2Share.Packet.CGPacket.GCExtendInventoryAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	void SellItemListAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCSellItemListAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCSellItemListAnsPacket;

		// On success the info panel is closed before the list is rebuilt.
		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			EquipItemInfoRoot.SafeSetActive (false);
			UpdateList (false);
		}
	}

	void ExpireItemListNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCExpireItemListNotifyPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCExpireItemListNotifyPacket;

		// Runs without checking the packet: every notice closes the info panel and rebuilds the
		// list.
		EquipItemInfoRoot.SafeSetActive (false);
		UpdateList (false);
	}

	/// <summary>
	/// This and the following answer handlers rebuild the list only when the server reports
	/// SUCCESS.
	/// </summary>
	void UpgradeEquipLevelAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCUpgradeEquipLevelAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUpgradeEquipLevelAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	void UpgradeEquipGradeAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCUpgradeEquipGradeAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUpgradeEquipGradeAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	void ItemBreakLimitAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCItemBreakLimitAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCItemBreakLimitAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	void ConfirmChangeRarityAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	void ConfirmItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCConfirmItemAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCConfirmItemAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	void ItemComposeAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCItemComposeAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCItemComposeAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	void DetermineLevelItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCDetermineLevelItemAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	void ItemPowerUpAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCItemPowerUpAnsPacket;

		if (packet.ErrorCode == (int)ContentsErrorCode.SUCCESS) {
			UpdateList (false);
		}
	}

	private void AdminCommandAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		// Rebuilds with resetPosition true, unlike the other handlers.
		UpdateList (true);
	}

	/// <summary>
	/// Asset and equipment sync notices rebuild the list and tab indicators with no error check.
	/// </summary>
	private void PlayerAssetNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		UpdateList (false);
		UpdateTabIndicator ();
	}

	private void SyncEquipItemNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		UpdateList(false);
		UpdateTabIndicator();
	}

	private void UpdateInventoryEquipItemRefreshIndicator()
	{
		// Does nothing on the normal tab. Rebuilds and redraws the equipment list, without the
		// sub-tab indicator and count updates UpdateList would add.
		if (PageTabType == TabType.EQUIP_ITEM) {
			SetCurrentItemList ();

			ItemRecyclingContent.ResetChild ();
		}
	}
}
