/*
 * Drives a two-mode illustration page: in NPC mode it lists the player's NPC illustration entries
 * that pass the player's filter, shows the chosen NPC on a shared character model and offers look,
 * stat, skill and evaluation tabs; in equipment mode it lists album-registered items for the
 * selected PC class and lets them be tried on a model. Selection flows from the inventory slot
 * callback or a preselected id into SelectNpcData, which the tab and evaluation methods read. The
 * evaluation tab pages through two cached comment lists held on SelectNpcData, requesting further
 * server pages on demand and merging each answer into the list for the order it was requested in.
 * Mode, tab, view type, page number, sort order and the next-button flag are fields shared by all
 * these handlers, so each handler sets them before calling the redraw methods. SetPageData must
 * run before OnPostEnable, which builds the page from the values it stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;


/// <summary>
/// Awake wires every listener and packet handler once; OnPostEnable rebuilds the visible state each
/// time the page opens, and OnDisable clears selection and cached comments.
/// </summary>
public class PageIllustrations : PageView
{
	/// <summary>
	/// Page argument for opening this page: the mode, an NPC id to preselect (0 selects the first
	/// visible entry in NPC mode) and the tab to open, which defaults to the look tab.
	/// </summary>
	public class IllustrationData : PageBaseData
	{
		public IllustrationType Type;
		public int SelectId;
		public TabType PageTabType;

		public IllustrationData(IllustrationType type, int selectId, TabType pageTabType = TabType.LOOK_TAB)
			: base(UIPageKind.Page_Illustrations)
		{
			Type = type;
			SelectId = selectId;
			PageTabType = pageTabType;
		}
	}

	/// <summary>
	/// OnChangeTab maps each value to one content panel; the tabs only exist under the NPC root.
	/// </summary>
	public enum TabType
	{
		LOOK_TAB,
		STAT_TAB,
		SKILL_TAB,
		EVALUATION_TAB,
	}

	public enum InventoryViewType
	{
		CheckerBoard,
		List
	}

	/// <summary>
	/// The first two values pick which cached comment list of SelectNpcData is paged; FIND_MINE_TAB
	/// shows only the player's own comment and hides both paging buttons.
	/// </summary>
	public enum EvaluationTabType
	{
		SORT_BY_RECOMMEND_TAB,
		SORT_BY_DATETIME_TAB,
		FIND_MINE_TAB,
	}

	[NonSerialized]
	public IllustrationType CurrentIllustrationType;

	#region HEADER
	public UIEventListener ToggleButton;
	public UILabel ToggleButtonLabel;
	public UILabel GoodsListLabel;

	public GameObject IllustrationNpcRoot;
	public GameObject IllustrationEquipRoot;

	public UIToggle InItemSort;
	public UILabel IllustratedInItemSortLabel;
	#endregion

	#region LOOK_CONTENT
	#region TAB
	[NonSerialized]
	public TabType CurrentTabType;

	public UITab LookTab;
	public UITab StatTab;
	public UITab SkillTab;
	public UITab EvaluationTab;
	#endregion

	#region NPC
	#region NPC_LIST
	public UIWidget NpcListRoot;
	#endregion

	#region NPC_LOOK
	public UIIllustratedNpcStatContent StatContent;
	public UIIllustratedNpcSkillContent SkillContent;
	public GameObject EvaluationRoot;

	public UICharacterName CharacterName;
	public UILabel EvaluationInStat;
	#endregion

	public UIEventListener FilterListener;
	#endregion
	#endregion

	/// <summary>
	/// Null when the filtered NPC list is empty or after UpdateNpcList; most evaluation code reads
	/// it directly, so it is set before those paths run.
	/// </summary>
	[NonSerialized]
	public NpcIllustrateData SelectNpcData;

	/// <summary>
	/// Set by OnPostEnable and consumed by the next OnChangePage, so the page change that follows
	/// opening does not compare and rebuild the list a second time.
	/// </summary>
	bool mInit = false;
	/// <summary>
	/// Id preselected from page data; UpdateLookUI and OnChangeInItemSort reselect it when they
	/// rebuild the inventory.
	/// </summary>
	int mSelectId = 0;

	#region EQUIP
	public UIIconList IconList;
	public UIModelEquipInfo ModelEquipInfo;
	public UIIllustratedItemInfo ItemInfo;
	#endregion

	#region INVENTORY
	[NonSerialized]
	public InventoryViewType ViewType;

	public UIEventListener ListViewButton;
	public UIEventListener CheckBoardViewButton;

	public UIIllustrationInventory Inventory;
	#endregion

	#region EVALUATION
	public UIIllustratedNpcClassData EvaluationNpcData;

	public UIGrid EvaluetionGrid;

	public UILabel EvaluationPointAverage;
	public UISlider EvaluationPointAverageSlider;

	public UILabel EvaluationPageNumber;
	public UIEventListener EvaluationEvaluateListener;
	public UIEventListener EvaluationCommentListener;
	public UIEventListener EvaluationCommentPrevPage;
	public UIEventListener EvaluationCommentNextPage;
	public GameObject EvaluationAndCommentButtons;

	/// <summary>
	/// One-based page of the evaluation list; page n shows comments from index (n - 1) times the
	/// bundle count.
	/// </summary>
	public int CurrentPageNumber;
	public EvaluationTabType CurrentEvaluationTabType;

	public UISimpleTab EvaluationSortByRecommendTab;
	public UISimpleTab EvaluationSortByDateTimeTab;
	public UISimpleTab EvaluationFindMineTab;

	/// <summary>
	/// Fixed comment slots; their count is the page size used both for drawing and for deciding
	/// when to fetch more.
	/// </summary>
	public UICharacterEvaluationBundleData[] EvaluationBundleData;

	public UILabel EvaluationNoComment;
	#endregion

	/// <summary>
	/// Gates the next-page button; cleared when a new NPC is selected and set again when a comment
	/// page arrives for the shown order, or on a sort change when the list has entries or a request
	/// was already made.
	/// </summary>
	bool mNextButtonVisibleByServerGet = false;
	/// <summary>
	/// Order the latest comment-page request was made for; the send callback sets it just before
	/// HandlePacket, so the answer is merged into the matching list.
	/// </summary>
	bool mCommentAnsRecommendOrder = false;

	public UIPassiveActiveSkillInfo PassiveActiveSkillInfo;

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Illustrations;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		// Only stores the values; nothing is drawn until OnPostEnable reads them.
		IllustrationData data = pageData as IllustrationData;
		CurrentIllustrationType = data.Type;
		mSelectId = data.SelectId;
		CurrentTabType = data.PageTabType;
	}

	public override void OnPostEnable()
	{
		mInit = true;
		ViewType = InventoryViewType.CheckerBoard;
		SelectNpcData = null;

		// Filters are reset before OnEnterIllustration and UpdateLookUI build the visible list, so
		// the list is built under the newly reset filters.
		Player.Instance.InitIllustratedNpcFilter();
		Player.Instance.InitIllustratedItemFilter();

		OnEnterIllustration(CurrentIllustrationType);
		IconList.OnSelectByKey = OnSelectIllustratedPc;

		// The voted-data answer is routed through HandlePacket and refreshes the selected NPC's
		// name attributes and average.
		CGLoadAllIllustratedNpcVotedDataReqPacket packet = new CGLoadAllIllustratedNpcVotedDataReqPacket();
		GGameServer.Instance.Send(packet, HandlePacket);

		SelectNpcData = null;
		PageSystem.Instance.CharacterModel.InitData(CharacterName.transform.localPosition.x);

		if (mInit == false)
			mSelectId = 0;

		// Sort toggle and its label are set for the current mode before UpdateLookUI builds the
		// list that depends on the sort setting.
		UpdateInItemSort();
		UpdateInItemLabel();
		UpdateLookUI(mSelectId);

		// Bundles get their fixed Index and per-page count here, before any tab handler draws
		// comments into them.
		InitEvaluationUI();

		// Replays the requested tab; the stat, skill and evaluation handlers use the NPC that
		// UpdateLookUI just selected.
		switch (CurrentTabType)
		{
			case TabType.LOOK_TAB:
				OnClickLookTab(null);
				break;
			case TabType.STAT_TAB:
				OnClickStatTab(null);
				break;
			case TabType.SKILL_TAB:
				OnClickSkillTab(null);
				break;
			case TabType.EVALUATION_TAB:
				OnClickEvaluationTab(null);
				break;
		}
	}

	/// <summary>
	/// Reacts only when this page is on top: either it is the current page with no additive pages,
	/// or it is the top additive page, as when the filter page closes.
	/// </summary>
	public override void OnChangePage(UIPageKind pageView)
	{
		UIPageKind currentPage = M2.UI.GetCurrentPageKind();
		UIPageKind currentAdditivePage = M2.UI.GetCurrentAdditivePageKind();

		if ((M2.UI.GetAdditivePageCount() <= 0
			&& currentPage == UIPageKind.Page_Illustrations)
			|| currentAdditivePage == UIPageKind.Page_Illustrations)
		{
			if (mInit)
			{
				mInit = false;
				return;
			}

			// The list is rebuilt only when the freshly filtered count differs from what the
			// inventory holds; equal counts keep the current selection and scroll.
			List<long> viewItemList = GetViewIllustrationList();
			int viewItemCount = Inventory.IllustrationList.Count;
			if (viewItemList.Count != viewItemCount)
			{
				UpdateNpcList();
			}
		}
	}

	public override void OnShowUI()
	{
		PageSystem.Instance.CharacterModel.ShowUI(GetPageKind());
	}

	public override void OnHideUI()
	{
		PageSystem.Instance.CharacterModel.HideUI();
	}

	public override void OnPostDisable()
	{
		PageSystem.Instance.CharacterModel.Reset();
	}

	/// <summary>
	/// Binds all click handlers and the two pushed-packet handlers, which arrive outside the
	/// request/answer path of HandlePacket.
	/// </summary>
	void Awake()
	{
		ToggleButton.onClick = OnClickToggleButton;

		LookTab.EventListener.onClick = OnClickLookTab;
		StatTab.EventListener.onClick = OnClickStatTab;
		SkillTab.EventListener.onClick = OnClickSkillTab;
		EvaluationTab.EventListener.onClick = OnClickEvaluationTab;

		ListViewButton.onClick = OnClickListView;
		CheckBoardViewButton.onClick = OnClickCheckBoardView;

		FilterListener.onClick = OnClickFilter;

		EvaluationEvaluateListener.onClick = OnClickEvaluationEvaluate;
		EvaluationCommentListener.onClick = OnClickEvaluationComment;

		EvaluationSortByRecommendTab.EventListener.onClick = OnClickEvaluationSortByRecommend;
		EvaluationSortByDateTimeTab.EventListener.onClick = OnClickEvaluationSortByDateTime;
		EvaluationCommentPrevPage.onClick = OnClickEvaluationCommentPrev;
		EvaluationCommentNextPage.onClick = OnClickEvaluationCommentNext;
		EvaluationFindMineTab.EventListener.onClick = OnClickEvaluationFindMine;

		CurrentPageNumber = 1;
		CurrentEvaluationTabType = EvaluationTabType.SORT_BY_RECOMMEND_TAB;

		// The my-comment notice and the vote answer are handled for as long as this page object is
		// registered, whichever tab is open.
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_LoadIllustratedNpcMyCommentNotiPacketId, LoadIllustratedNpcMyCommentNotiPacketHandler);
		PacketHandler.SetPacketHandler(this, CGPacketId.GC_VoteIllustratedNpcAnsPacketId, VoteIllustratedNpcAnsPacketHandler);

		ItemInfo.OnClickEquip = OnClickEquip;
		ItemInfo.OnClickUnequip = OnClickUnequip;

		// The model info reports a tapped equip slot through SetItemInfo, and the inventory hides
		// the item panel through HideItemInfo.
		ModelEquipInfo.SetItemInfo = SetItemInfo;
		Inventory.HideItemInfo = HideItemInfo;

		InItemSort.SetOnChangeAction(OnChangeInItemSort);
	}

	void OnEnable()
	{
		PageSystem.Instance.CharacterModel.gameObject.SetActive(true);
	}

	void OnDisable()
	{
		SelectNpcData = null;
		PageSystem.Instance.CharacterModel.gameObject.SetActive(false);
		// Drops cached comment pages so the next opening fetches them again.
		Player.Instance.ResetAllllustratedNpcCommentInfo();
	}

	/// <summary>
	/// Redraws the view buttons, rebuilds the inventory selecting selectId, and in NPC mode writes
	/// the average score into the name line.
	/// </summary>
	public void UpdateLookUI(int selectId)
	{
		UpdateView();
		UpdateInventory(selectId);

		if (CurrentIllustrationType == IllustrationType.NPC)
			SetEvaluationPointAverageInCharacterName();
	}

	/// <summary>
	/// Switches the mode roots and labels and resets to the checkerboard view; equipment mode also
	/// fills the class icon list, restores the list alpha that the evaluation tab may have zeroed,
	/// clears the model and selects the deck's main PC class.
	/// </summary>
	public void OnEnterIllustration(IllustrationType illustrationType)
	{
		CurrentIllustrationType = illustrationType;
		ViewType = InventoryViewType.CheckerBoard;
		switch (CurrentIllustrationType)
		{
			case IllustrationType.NPC:
				IllustrationNpcRoot.SetActive(true);
				IllustrationEquipRoot.SetActive(false);

				ToggleButtonLabel.text = M2Util.OutputString(M2StrID.PAGE_ILLUSTRATION_EQUIP, StringType.UI, true);
				GoodsListLabel.text = M2Util.OutputString(M2StrID.PAGE_NPC_BOOK_NPCLIST_SUBTITLE, StringType.UI, true);

				OnChangeTab();
				break;
			case IllustrationType.EQUIP:
				IllustrationNpcRoot.SetActive(false);
				IllustrationEquipRoot.SetActive(true);
				ToggleButtonLabel.text = M2Util.OutputString(M2StrID.PAGE_ILLUSTRATION_NPC, StringType.UI, true);
				GoodsListLabel.text = M2Util.OutputString(M2StrID.PAGE_EQUIP_BOOK_EQUIPLIST_SUBTITLE, StringType.UI, true);

				IconList.SetIconList(Player.Instance, UIIconList.ShowType.ILLUSTRATED_PC_INFO);
				NpcListRoot.alpha = 1.0f;

				ModelEquipInfo.ResetModelEquip();
				OnSelectIllustratedPc(Player.Instance.GetDeckMainPcClassId());

				ItemInfo.SafeSetActive(false);
				break;
		}
	}

	/// <summary>
	/// Exactly one of the four panels is active; the evaluation tab hides the NPC list by alpha
	/// rather than deactivating it.
	/// </summary>
	public void OnChangeTab()
	{
		bool look = CurrentTabType == TabType.LOOK_TAB;
		bool stat = CurrentTabType == TabType.STAT_TAB;
		bool skill = CurrentTabType == TabType.SKILL_TAB;
		bool evaluation = CurrentTabType == TabType.EVALUATION_TAB;

		LookTab.Value = look;
		StatTab.Value = stat;
		SkillTab.Value = skill;
		EvaluationTab.Value = evaluation;

		NpcListRoot.alpha = evaluation ? 0.0f : 1.0f;

		CharacterName.gameObject.SetActive(look);
		StatContent.gameObject.SetActive(stat);
		SkillContent.gameObject.SetActive(skill);
		EvaluationRoot.SetActive(evaluation);
	}

	/// <summary>
	/// Ignored outside equipment mode; picking a different class clears the model's equipment and
	/// retargets the inventory, while the same class only refreshes the model.
	/// </summary>
	void OnSelectIllustratedPc(long key)
	{
		if (CurrentIllustrationType != IllustrationType.EQUIP)
			return;

		if (ModelEquipInfo.ModelClass != (int)key)
		{
			ModelEquipInfo.ModelClass = (int)key;
			Inventory.SetSelectedClassID(ModelEquipInfo.ModelClass);
			ModelEquipInfo.ResetModelEquip();
		}

		ModelEquipInfo.RefreshModel();
		IconList.SetSelect(key);
		PassiveActiveSkillInfo.SetData(new M2Client.PcClassData((int)key));
	}

	public void OnChangeInItemSort()
	{
		// The sort choice is stored per mode, and the list is rebuilt with the originally
		// preselected id.
		Player.Instance.SetIllustratedInItemSort(CurrentIllustrationType, InItemSort.value);
		UpdateInventory(mSelectId);
	}
	public void UpdateInItemSort()
	{
		bool value = Player.Instance.GetIllustratedInItemSort(CurrentIllustrationType);
		InItemSort.value = value;
	}

	public void UpdateInItemLabel()
	{
		switch (CurrentIllustrationType)
		{
			case IllustrationType.NPC:
				IllustratedInItemSortLabel.text = M2Util.OutputString(M2StrID.PAGE_ILLUSTRATED_INNPC_SORT, StringType.UI, true);
				break;
			case IllustrationType.EQUIP:
				IllustratedInItemSortLabel.text = M2Util.OutputString(M2StrID.PAGE_ILLUSTRATED_INITEM_SORT, StringType.UI, true);
				break;
		}
	}

	#region CLICK_EVENT_HANDLERS
	/// <summary>
	/// After the mode switch, the label, sort toggle, view buttons and list are refreshed for the
	/// new mode; UpdateInventory with no id selects the first NPC entry.
	/// </summary>
	private void OnClickToggleButton(GameObject obj)
	{
		switch (CurrentIllustrationType)
		{
			case IllustrationType.NPC:
				OnEnterIllustration(IllustrationType.EQUIP);
				IllustratedInItemSortLabel.text = M2Util.OutputString(M2StrID.PAGE_ILLUSTRATED_INITEM_SORT, StringType.UI, true);
				break;
			case IllustrationType.EQUIP:
				OnEnterIllustration(IllustrationType.NPC);
				IllustratedInItemSortLabel.text = M2Util.OutputString(M2StrID.PAGE_ILLUSTRATED_INNPC_SORT, StringType.UI, true);
				break;
		}

		UpdateInItemLabel();
		UpdateInItemSort();
		UpdateView();
		UpdateInventory();
	}

	private void OnClickLookTab(GameObject obj = null)
	{
		CurrentTabType = TabType.LOOK_TAB;
		OnChangeTab();

		// With an NPC already selected the list is left as is; only an empty selection forces a
		// rebuild, which also picks a new NPC.
		if (SelectNpcData == null)
		{
			UpdateView();
			UpdateInventory();
		}

		if (CurrentIllustrationType == IllustrationType.NPC)
			SetEvaluationPointAverageInCharacterName();
	}

	/// <summary>
	/// Opens the filter page with UpdateNpcList as its callback; equipment mode also passes the
	/// class name of the first selected icon, or an empty name when the table lookup yields nothing
	/// or an ID of 0 or less.
	/// </summary>
	private void OnClickFilter(GameObject obj)
	{
		PageIllustrationsFilter.PageData data = null;
		if (CurrentIllustrationType == IllustrationType.NPC)
			data = new PageIllustrationsFilter.PageData(UpdateNpcList, CurrentIllustrationType);
		else
		{
			long classTableId = IconList.GetFirstSelectedKey();
			PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID((int)classTableId);
			string className = string.Empty;
			if (classData != null && classData.ID > 0)
				className = classData.CLASS;

			data = new PageIllustrationsFilter.ItemFilterData(className, UpdateNpcList, CurrentIllustrationType);
		}
		M2.UI.PushAdditivePage(UIPageKind.Page_Illustrations_Filter, data);
	}

	public void SetSelectNpcData(NpcIllustrateData data)
	{
		// The previous NPC is told to prepare its comment lists before it is replaced.
		if (SelectNpcData != null)
			SelectNpcData.ReadyAddCommentList();

		SelectNpcData = data;
		// The skill info receives the value even when it is null, before the early return.
		PassiveActiveSkillInfo.SetData(SelectNpcData);
		if (SelectNpcData == null)
			return;

		StatContent.NpcClassData.SetEvaluationLabel(String.Format(M2Util.OutputString(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_AVERAGE, StringType.UI, true), SelectNpcData.AverageScore, 5));

		mNextButtonVisibleByServerGet = false;

		// Comments merged later are filtered against this time, so pages fetched while this NPC
		// stays selected leave out comments issued after the selection.
		SelectNpcData.SetIssuedDateTime(TimeUtil.GetCurrentDateTime());
		CurrentPageNumber = 1;
		// Switching NPC resets the evaluation view to page 1 in recommend order, which fetches
		// comments if the evaluation tab is open.
		OnClickEvaluationSortByRecommend(null);
		SetEvaluationPointAverage(SelectNpcData.AverageScore);

		// Evaluate and comment buttons appear only for an NPC the player has gained.
		EvaluationAndCommentButtons.SetActive(SelectNpcData.IsGain);
	}

	/// <summary>
	/// Used as the filter page callback: forcing the look tab and clearing the selection makes
	/// OnClickLookTab rebuild the list and pick its first entry.
	/// </summary>
	public void UpdateNpcList()
	{
		CurrentTabType = TabType.LOOK_TAB;

		SelectNpcData = null;

		OnClickLookTab();
	}

	/// <summary>
	/// Rebuilds the inventory from the filtered ids with UpdateSelectSlotUI as the slot callback,
	/// then selects an NPC. Example: list [101, 205, 330] with selectId 205 selects 205 and scrolls
	/// to index 1; selectId 0 selects 101 at index 0.
	/// </summary>
	private void UpdateInventory(int selectId = 0)
	{
		List<long> illustrationList = GetViewIllustrationList();
		Player player = Player.Instance;
		Inventory.InitInventory(CurrentIllustrationType, ViewType, illustrationList, UpdateSelectSlotUI);

		int selectIndex = 0;
		switch (CurrentIllustrationType)
		{
			case IllustrationType.NPC:
				{
					int npcTableId = 0;

					// With no preselected id the first entry is chosen; an empty filtered list
					// leaves nothing selected.
					if (selectId == 0)
					{
						if (Inventory.IllustrationList.Count == 0)
						{
							SetSelectNpcData(null);
							// An empty filtered list leaves no NPC and skips the model and name
							// update.
							break;
						}
						npcTableId = (int)Inventory.IllustrationList[0];
					}
					else
					{
						npcTableId = selectId;
						// The int id widens to long to search the list of long keys.
						selectIndex = Inventory.IllustrationList.IndexOf(selectId);
					}

					SetSelectNpcData(player.GetNpcIllustrateData(npcTableId));

					PageSystem.Instance.CharacterModel.UpdateShapeData(player, BaseClassEnum.NPCILLUSTRATE, npcTableId, GetPageKind());
					CharacterName.UpdateAttribute(player, BaseClassEnum.NPCILLUSTRATE, npcTableId);

					Inventory.SetSelectId(npcTableId);
					Inventory.UpdateScrollViewPosition(selectIndex);
					break;
				}
			case IllustrationType.EQUIP:
				{
					Inventory.InitSelectId();
					break;
				}
		}
	}

	/// <summary>
	/// Called by the inventory with the tapped slot's id. In NPC mode it refreshes the model, name
	/// and whichever of the stat or skill panels is open; the evaluation panel is refreshed through
	/// SetSelectNpcData.
	/// </summary>
	private void UpdateSelectSlotUI(long classID)
	{
		switch (CurrentIllustrationType)
		{
			case IllustrationType.NPC:
				{
					SetSelectNpcData(Player.Instance.GetNpcIllustrateData((int)classID));
					if (SelectNpcData != null)
					{
						PageSystem.Instance.CharacterModel.UpdateShapeData(Player.Instance, BaseClassEnum.NPCILLUSTRATE, SelectNpcData.ClassId, GetPageKind());
						CharacterName.UpdateAttribute(Player.Instance, BaseClassEnum.NPCILLUSTRATE, SelectNpcData.ClassId);

						if (CurrentTabType == TabType.STAT_TAB)
						{
							StatContent.SetCharacterDataAndUpdateUI(Player.Instance, BaseClassEnum.NPCILLUSTRATE, SelectNpcData.ClassId);
						}
						else if (CurrentTabType == TabType.SKILL_TAB)
						{
							SkillContent.SetCharacterDataAndUpdateUI(Player.Instance, BaseClassEnum.NPCILLUSTRATE, SelectNpcData.ClassId);
						}
					}
					break;
				}
			case IllustrationType.EQUIP:
				{
					ItemInfo.SetItem((int)classID);

					// Confirm is disabled when the item's equip limit excludes players or the
					// model cannot wear it.
					bool disable = !IsEquipableItemByEquipLimitType(EquipLimitType.PLAYER, (int)classID) || !ModelEquipInfo.IsModelEquipable((int)classID);
					ItemInfo.SetConfirmButton(true, disable);
					break;
				}
		}
	}

	/// <summary>
	/// An item limit of NONE, or a value that does not parse and so falls back to NONE, allows any
	/// type; otherwise the types must match exactly.
	/// </summary>
	private bool IsEquipableItemByEquipLimitType(EquipLimitType type, int itemTableId)
	{
		Item_Data itemData = M2TableDB.Item.GetDataByID(itemTableId);
		EquipLimitType itemEquipLimitType = M2EnumHelper.ToEnumFast<EquipLimitType>(itemData.EQUIP_LIMIT_TYPE, EquipLimitType.NONE);
		
		if( EquipLimitType.NONE == itemEquipLimitType )
		{
			return true;
		}
		
		return type == itemEquipLimitType;
	}

	/// <summary>
	/// With no NPC selected only the view type is stored; it is applied at the next rebuild.
	/// </summary>
	public void OnClickListView(GameObject obj)
	{
		ViewType = InventoryViewType.List;
		if (SelectNpcData == null)
			return;

		OnChangeTab();
		UpdateLookUI(SelectNpcData.ClassId);
	}

	public void OnClickCheckBoardView(GameObject obj)
	{
		ViewType = InventoryViewType.CheckerBoard;
		if (SelectNpcData == null)
			return;

		OnChangeTab();
		UpdateLookUI(SelectNpcData.ClassId);
	}
	#endregion

	/// <summary>
	/// The visible button switches to the other layout: checkerboard view shows the list button and
	/// list view shows the checkerboard button. Equipment mode shows neither.
	/// </summary>
	public void UpdateView()
	{
		bool activeCheckerButton, activeListButton;
		if (CurrentIllustrationType == IllustrationType.NPC)
		{
			activeCheckerButton = (ViewType == InventoryViewType.CheckerBoard);
			activeListButton = (ViewType == InventoryViewType.List);
		}
		else
		{
			activeCheckerButton = false;
			activeListButton = false;
		}
		
		Inventory.ActiveContentRoot(ViewType);

		ListViewButton.gameObject.SetActive(activeCheckerButton);
		CheckBoardViewButton.gameObject.SetActive(activeListButton);
	}

	/// <summary>
	/// NPC mode keeps the player's entries that pass the NPC filter, in the order of
	/// NpcIllustrateDic.List; equipment mode keeps table items whose REGISTER_ALBUM is TRUE and
	/// that pass the item filter for the selected class name.
	/// </summary>
	private List<long> GetViewIllustrationList()
	{
		List<long> classList = new List<long>();
		Player player = Player.Instance;
		switch (CurrentIllustrationType)
		{
			case IllustrationType.NPC:
				{
					List<NpcIllustrateData> npcIllustratedList = player.NpcIllustrateDic.List;
					for (int i = 0; i < npcIllustratedList.Count; ++i)
					{
						if (!player.CheckIllustratedNpcFilter(npcIllustratedList[i]))
							continue;

						classList.Add((long)npcIllustratedList[i].ClassId);
					}
				}
				break;
			case IllustrationType.EQUIP:
				{
					List<Item_Data> items = M2TableDB.Item.SelectByREGISTER_ALBUM("TRUE");
					long classTableId = IconList.GetFirstSelectedKey();
					PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID((int)classTableId);
					string className = string.Empty;
					if (classData != null && classData.ID > 0)
						className = classData.CLASS;

					for (int i = 0; i < items.Count; ++i)
					{
						if (!player.CheckIllustratedItemFilter(items[i], className))
							continue;

						classList.Add(items[i].ID);
					}
				}
				break;
		}

		return classList;
	}

	private void OnClickStatTab(GameObject obj = null)
	{
		CurrentTabType = TabType.STAT_TAB;
		OnChangeTab();

		if (SelectNpcData == null)
			return;

		StatContent.SetCharacterDataAndUpdateUI(Player.Instance, BaseClassEnum.NPCILLUSTRATE, SelectNpcData.ClassId);
		StatContent.NpcClassData.SetEvaluationLabel(String.Format(M2Util.OutputString(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_AVERAGE, StringType.UI, true), SelectNpcData.AverageScore, 5));
	}

	private void OnClickSkillTab(GameObject obj = null)
	{
		CurrentTabType = TabType.SKILL_TAB;
		OnChangeTab();

		SkillContent.SetCharacterDataAndUpdateUI(Player.Instance, BaseClassEnum.NPCILLUSTRATE, SelectNpcData.ClassId);
	}

	/// <summary>
	/// Draws from cached comments at once and may send a page request; its answer redraws the list
	/// when it arrives.
	/// </summary>
	private void OnClickEvaluationTab(GameObject obj = null)
	{
		CurrentTabType = TabType.EVALUATION_TAB;
		OnChangeTab();

		EvaluationNpcData.SetCharacterData(Player.Instance, BaseClassEnum.NPCILLUSTRATE, SelectNpcData.ClassId, false);

		UpdateLastPage(CurrentEvaluationTabType == EvaluationTabType.SORT_BY_RECOMMEND_TAB ? SelectNpcData.RecommendOrderCommentList : SelectNpcData.NewestOrderCommentList);
		UpdateEvaluationUI();
		SetEvaluationPointAverage(SelectNpcData.AverageScore);

		EvaluetionGrid.Reposition();
	}

	/// <summary>
	/// Hides every slot, gives each its fixed index and page size, and resets the average to 0;
	/// selecting recommend order here sends nothing, because CurrentTabType is not yet the
	/// evaluation tab at this point.
	/// </summary>
	private void InitEvaluationUI()
	{
		for (int i = 0; i < EvaluationBundleData.Length; ++i)
			EvaluationBundleData[i].gameObject.SetActive(false);

		SetEvaluationBundleDateParams(true);
		SetEvaluationPointAverage(0.0f);
		EvaluationPageNumber.text = CurrentPageNumber.ToString();
		OnClickEvaluationSortByRecommend();
	}

	/// <summary>
	/// Next is shown only when a page answer has enabled it and either the last page is unknown (0)
	/// or the current page is below it. Example: lastPage 3 shows next on page 2 and hides it on
	/// page 3.
	/// </summary>
	private void UpdateEvaluationUI()
	{
		SetEvaluationPointAverage(SelectNpcData.AverageScore);
		SetEvaluationBundleDateParams();
		EvaluationPageNumber.text = CurrentPageNumber.ToString();
		EvaluationCommentPrevPage.gameObject.SetActive(CurrentPageNumber != 1 && CurrentEvaluationTabType != EvaluationTabType.FIND_MINE_TAB);

		int lastPage = (CurrentEvaluationTabType == EvaluationTabType.SORT_BY_RECOMMEND_TAB)
			? SelectNpcData.RecommendOrderCommentList.LastPage
			: SelectNpcData.NewestOrderCommentList.LastPage;

		// The own-comment tab is offered only when the player has a comment on this NPC.
		EvaluationCommentNextPage.gameObject.SetActive((mNextButtonVisibleByServerGet && (lastPage == 0 || CurrentPageNumber < lastPage)) && CurrentEvaluationTabType != EvaluationTabType.FIND_MINE_TAB);
		EvaluationFindMineTab.gameObject.SetActive(SelectNpcData.MyComment != null);

		UpdateEvaluationCommentList(CurrentEvaluationTabType);
	}

	/// <summary>
	/// Fills the slots from the cached list. Example with 4 slots: page 2 starts at index 4, so a
	/// list of 6 fills slots 0 and 1 and hides slots 2 and 3.
	/// </summary>
	private void UpdateEvaluationCommentList(EvaluationTabType type)
	{
		if (type == EvaluationTabType.FIND_MINE_TAB)
		{
			for (int i = 0; i < EvaluationBundleData.Length; ++i)
				EvaluationBundleData[i].gameObject.SetActive(false);

			if (SelectNpcData.MyComment == null)
			{
				EvaluationNoComment.gameObject.SetActive(true);
				return;
			}
			EvaluationBundleData[0].gameObject.SetActive(true);
			// The own comment always goes into the first slot, flagged by CheckBest with the
			// player's id.
			EvaluationBundleData[0].SetEvaluationDataFromMyCommentInfo(SelectNpcData.MyComment, SelectNpcData.CheckBest(Player.Instance.PcDbId));
		}
		else
		{
			List<UserNpcCommentInfo> list = null;
			int pageListItemIndex = (CurrentPageNumber - 1) * EvaluationBundleData.Length;
			switch (type)
			{
				case EvaluationTabType.SORT_BY_RECOMMEND_TAB:
					list = SelectNpcData.RecommendOrderCommentList.CommentList;
					break;
				case EvaluationTabType.SORT_BY_DATETIME_TAB:
					list = SelectNpcData.NewestOrderCommentList.CommentList;
					break;
			}

			if (list == null)
				return;

			for (int i = 0; i < EvaluationBundleData.Length; ++i)
			{
				EvaluationBundleData[i].gameObject.SetActive(false);
				if (pageListItemIndex + i >= list.Count)
					continue;

				EvaluationBundleData[i].gameObject.SetActive(true);
				EvaluationBundleData[i].SetEvaluationDataFromCommentInfo(list[pageListItemIndex + i], SelectNpcData.CheckBest(list[pageListItemIndex + i].PcId));
			}

		}
	}
	#region CLICK_EVENT_HANDLERS_EVALUATION
	public void OnClickEvaluationCommentPrev(GameObject obj)
	{
		// Clamped so repeated clicks cannot go below page 1.
		CurrentPageNumber--;
		if (CurrentPageNumber < 1)
			CurrentPageNumber = 1;

		UpdateEvaluationUI();
	}

	public void OnClickEvaluationCommentNext(GameObject obj)
	{
		CurrentPageNumber++;
		// The page is advanced first, so UpdateLastPage checks whether enough comments are cached
		// beyond the new page.
		UserNpcCommentInfoList currentCommentInfoList = (CurrentEvaluationTabType == EvaluationTabType.SORT_BY_RECOMMEND_TAB) ? SelectNpcData.RecommendOrderCommentList : SelectNpcData.NewestOrderCommentList;
		if (currentCommentInfoList.LastPage == 0)
			UpdateLastPage(currentCommentInfoList);

		UpdateEvaluationUI();
	}

	/// <summary>
	/// LastPage 0 means the end of the list is unknown: the next server page is fetched only when
	/// the cache runs short. With the end known, an empty list shows the no-comment label.
	/// </summary>
	private void UpdateLastPage(UserNpcCommentInfoList commentType)
	{
		if (commentType.LastPage == 0)
		{
			if (HaveToReqCommentPage(commentType))
			{
				// The counter is raised before sending and its new value is the page requested, so
				// each call asks for the next unrequested page.
				++commentType.LastRequestPage;

				CGLoadIllustratedNpcCommentPageReqPacket packet = new CGLoadIllustratedNpcCommentPageReqPacket();
				packet.NpcTableId = SelectNpcData.ClassId;
				packet.Page = commentType.LastRequestPage;
				packet.IsRecomandOrder = CurrentEvaluationTabType == EvaluationTabType.SORT_BY_RECOMMEND_TAB ? true : false;
				// The order is copied into a local so the callback records the order of this
				// request, not whatever tab is selected when the answer arrives.
				bool isRecommendOrder = packet.IsRecomandOrder;
				GGameServer.Instance.Send(packet, msg => { mCommentAnsRecommendOrder = isRecommendOrder; HandlePacket(msg); });
			}
		}
		else
		{
			if (commentType.CommentList.Count <= 0)
			{
				EvaluationNoComment.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Looks one page ahead. Example with 4 slots on page 1: 6 cached comments leave 2 beyond the
	/// page, fewer than 4, so it returns true; 9 cached leave 5 and it returns false.
	/// </summary>
	private bool HaveToReqCommentPage(UserNpcCommentInfoList commentType)
	{
		int pageListItemIndex = CurrentPageNumber * EvaluationBundleData.Length;
		return commentType.CommentList.Count - pageListItemIndex < EvaluationBundleData.Length;
	}

	private bool CheckNextPageIsLast()
	{ 
		return false;
	}

	public void OnClickEvaluationEvaluate(GameObject obj)
	{
		if (SelectNpcData == null)
			return;

		// A recorded VOTE access blocks a second vote with a dialog instead of opening the
		// evaluation page.
		if (SelectNpcData.IsAccessed(IllustratedNpcAccessMask.VOTE))
		{
			SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_ERROR_ALREADY_EVALUATION_SCORE, DialogButtonType.ONE_BUTTON).Show();
			return;
		}

		PageNpcEvaluation.PageData data = new PageNpcEvaluation.PageData(SelectNpcData.ClassId);
		M2.UI.PushAdditivePage(UIPageKind.Page_Npc_Evaluation, data);
	}

	public void OnClickEvaluationComment(GameObject obj)
	{
		PageInput.PageEvaluationNpcData data = new PageInput.PageEvaluationNpcData(SelectNpcData.ClassId);
		M2.UI.PushAdditivePage(UIPageKind.Page_Input, data);
	}

	public void OnClickEvaluationSortByRecommend(GameObject obj = null)
	{
		CurrentEvaluationTabType = EvaluationTabType.SORT_BY_RECOMMEND_TAB;
		// Recommend order is the default this is called with from init and NPC selection, as well
		// as from the tab click.
		EvaluationSortByRecommendTab.Value = true;

		OnChangeEvaluationTab();
	}

	public void OnClickEvaluationSortByDateTime(GameObject obj)
	{
		CurrentEvaluationTabType = EvaluationTabType.SORT_BY_DATETIME_TAB;

		OnChangeEvaluationTab();
	}

	public void OnClickEvaluationFindMine(GameObject obj)
	{
		CurrentEvaluationTabType = EvaluationTabType.FIND_MINE_TAB;

		OnChangeEvaluationTab();
	}
	#endregion
	/// <summary>
	/// Sets the three tab visuals and hides the no-comment label; only when the evaluation tab is
	/// open does it reset to page 1, decide the next-button flag and request more comments for the
	/// chosen order.
	/// </summary>
	public void OnChangeEvaluationTab()
	{
		bool best = CurrentEvaluationTabType == EvaluationTabType.SORT_BY_RECOMMEND_TAB;
		bool newest = CurrentEvaluationTabType == EvaluationTabType.SORT_BY_DATETIME_TAB;
		bool mine = CurrentEvaluationTabType == EvaluationTabType.FIND_MINE_TAB;

		EvaluationSortByRecommendTab.Value = best;
		EvaluationSortByDateTimeTab.Value = newest;
		EvaluationFindMineTab.Value = mine;
		EvaluationNoComment.gameObject.SetActive(false);

		if (CurrentTabType == TabType.EVALUATION_TAB)
		{
			CurrentPageNumber = 1;

			if (best)
			{
				// The flag starts true if the list already has comments or a page was already
				// requested, that is LastRequestPage is not -1.
				mNextButtonVisibleByServerGet = (SelectNpcData.RecommendOrderCommentList.CommentList.Count != 0 ||
					SelectNpcData.RecommendOrderCommentList.LastRequestPage != -1);
				UpdateLastPage(SelectNpcData.RecommendOrderCommentList);
			}

			if (newest)
			{
				mNextButtonVisibleByServerGet = (SelectNpcData.NewestOrderCommentList.CommentList.Count != 0 ||
					SelectNpcData.NewestOrderCommentList.LastRequestPage != -1);
				UpdateLastPage(SelectNpcData.NewestOrderCommentList);
			}

			UpdateEvaluationUI();
		}
	}

	/// <summary>
	/// The text passes the average and 5 as format arguments, and the slider shows average divided
	/// by 5: an average of 3.5 gives 0.7.
	/// </summary>
	public void SetEvaluationPointAverage(float evaluationPointAverage)
	{
		EvaluationPointAverage.text = String.Format(M2Util.OutputString(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_AVERAGE, StringType.UI, true), evaluationPointAverage, 5);
		EvaluationPointAverageSlider.value = (evaluationPointAverage / 5);
	}

	public void SetEvaluationPointAverageInCharacterName()
	{
		if (SelectNpcData == null)
			return;

		NPC_Class_Data data = M2TableDB.NPC_Class.GetDataByID(SelectNpcData.ClassId);		

		// Combines the NPC's table name string with its average score and 5 into the class label.
		CharacterName.ClassName.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_CLASS_EVALUATION, new object[]{
			M2Util.OutputString(data.STRING, StringType.NORMAL, true),
			SelectNpcData.AverageScore,
			5
		});
	}

	/// <summary>
	/// With init set, each slot gets its fixed index and the page size; otherwise each slot is
	/// stamped with the selected NPC, current page and order, and nothing changes when no NPC is
	/// selected.
	/// </summary>
	public void SetEvaluationBundleDateParams(bool init = false)
	{
		for (int i = 0; i < EvaluationBundleData.Length; ++i)
		{
			if (init)
			{
				EvaluationBundleData[i].Index = i;
				EvaluationBundleData[i].BundleCountPerPage = EvaluationBundleData.Length;
			}
			else if (SelectNpcData != null)
			{
				EvaluationBundleData[i].NpcTableId = SelectNpcData.ClassId;
				EvaluationBundleData[i].PageNumber = CurrentPageNumber;
				EvaluationBundleData[i].IsRecommendOrder = CurrentEvaluationTabType == EvaluationTabType.SORT_BY_RECOMMEND_TAB ? true : false;
			}
		}
	}
	private void OnClickEquip(GameObject obj)
	{
		// A successful equip reselects the same class, which refreshes the model, the icon and the
		// skill info; the item panel closes either way.
		if (ModelEquipInfo.EquipModel(ItemInfo.Slot.Key) == true)
		{
			OnSelectIllustratedPc(ModelEquipInfo.ModelClass);
		}

		ItemInfo.SafeSetActive(false);
	}

	private void OnClickUnequip(GameObject obj)
	{
		ModelEquipInfo.UnequipModel((int)ItemInfo.Slot.Key);

		ItemInfo.SafeSetActive(false);
	}

	/// <summary>
	/// Callback from the model equip info: a table id of 0 or less hides the panel, anything else
	/// shows the item with its confirm button turned off.
	/// </summary>
	private void SetItemInfo(int tableId)
	{
		if (tableId <= 0)
			ItemInfo.SafeSetActive(false);
		else
		{
			ItemInfo.SafeSetActive(true);
			ItemInfo.SetItem(tableId);

			ItemInfo.SetConfirmButton(false, false);
		}
	}

	private void HideItemInfo()
	{
		ItemInfo.SafeSetActive(false);
	}


	#region PACKET
	#region HANDLE_PACKET_GENERAL
	/// <summary>
	/// Answers arrive wrapped in a result list; each entry is dispatched by packet id and ids not
	/// listed are ignored. Voted-data and comment-page requests both reply here.
	/// </summary>
	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket packet = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		for (int i = 0; i < packet.ResultList.Count; ++i)
		{
			PacketBase eachPacket = packet.ResultList[i];
			switch (eachPacket.PacketId)
			{
				case (int)CGPacketId.GC_LoadAllIllustratedNpcVotedDataAnsPacketId:
					LoadAllIllustratedNpcVotedDataAnsPacketHandler(eachPacket);
					break;
				case (int)CGPacketId.GC_LoadIllustratedNpcCommentPageAnsPacketId:
					LoadIllustratedNpcCommentPageAnsPacket(eachPacket);
					break;
			}
		}
	}
	private void LoadAllIllustratedNpcVotedDataAnsPacketHandler(PacketBase recvedPacket)
	{
		GCLoadAllIllustratedNpcVotedDataAnsPacket packet = recvedPacket as GCLoadAllIllustratedNpcVotedDataAnsPacket;

		// The voted list is only checked for null; the refresh reads the selected NPC's own data.
		if (packet.IllustratedNpcVotedInfoList == null)
			return;

		if (SelectNpcData == null)
			return;

		CharacterName.UpdateAttribute(Player.Instance, BaseClassEnum.NPCILLUSTRATE, SelectNpcData.ClassId);
		SetEvaluationPointAverage(SelectNpcData.AverageScore);
	}

	private void LoadIllustratedNpcCommentPageAnsPacket(PacketBase recvedPacket)
	{
		GCLoadIllustratedNpcCommentPageAnsPacket packet = recvedPacket as GCLoadIllustratedNpcCommentPageAnsPacket;
		if (SelectNpcData == null)
			return;

		// A non-zero error code leaves the caches and the UI untouched.
		if (packet.ErrorCode == 0)
		{
			// The answer is applied to the sort order it was requested for.
			UserNpcCommentInfoList commentTypeList = null;
			commentTypeList = mCommentAnsRecommendOrder ? SelectNpcData.RecommendOrderCommentList : SelectNpcData.NewestOrderCommentList;
			// False when the answer's order is no longer shown, including while the own-comment
			// tab is open; such answers are cached without redrawing.
			bool isCurrentOrder = CurrentEvaluationTabType == (mCommentAnsRecommendOrder ? EvaluationTabType.SORT_BY_RECOMMEND_TAB : EvaluationTabType.SORT_BY_DATETIME_TAB);

			if (commentTypeList == null)
				return;

			if (isCurrentOrder)
			{
				EvaluationNoComment.gameObject.SetActive(false);
				mNextButtonVisibleByServerGet = true;
			}

			List<IllustratedNpcCommentInfo> serverList = packet.IllustratedNpcCommentInfoList;
			if (serverList == null || serverList.Count == 0)
				commentTypeList.LastPage = Math.Max(1, (commentTypeList.CommentList.Count - 1) / 4 + 1);
			else
			{
				List<UserNpcCommentInfo> clientList = commentTypeList.CommentList;
				for (int i = 0; i < serverList.Count; ++i)
				{
					// Comments issued after the time stamped at selection are skipped.
					if (serverList[i].IssueUtcTime > SelectNpcData.IssuedTime)
						continue;

					clientList.Add(new UserNpcCommentInfo(serverList[i]));
				}

				// An answer with fewer than 20 entries fixes the last page from the merged count:
				// 23 comments give 22 / 4 + 1 = 6.
				if(serverList.Count < 20)
					commentTypeList.LastPage = Math.Max(1, (clientList.Count - 1) / 4 + 1);
			}

			// The best icons are updated once, from the answer to page 0 of the recommend order,
			// provided it holds comments.
			if (commentTypeList.LastRequestPage == 0 && mCommentAnsRecommendOrder && commentTypeList.CommentList.Count > 0)
			{
				SelectNpcData.UpdateBestIcon();
			}

			if (!isCurrentOrder)
				return;

			if (commentTypeList.CommentList.Count == 0)
				EvaluationNoComment.gameObject.SetActive(true);

			// Requests are chained until a page beyond the current one is cached or the end is
			// known; only then is the list drawn.
			if (HaveToReqCommentPage(commentTypeList) && commentTypeList.LastPage == 0)
				UpdateLastPage(commentTypeList);
			else
				UpdateEvaluationUI();
		}
	}

	/// <summary>
	/// Pushed by the server; replaces the selected NPC's own comment and redraws the evaluation
	/// list.
	/// </summary>
	private void LoadIllustratedNpcMyCommentNotiPacketHandler(PacketBase recvedPacket)
	{
		GCLoadIllustratedNpcMyCommentNotiPacket packet = recvedPacket as GCLoadIllustratedNpcMyCommentNotiPacket;
		if (SelectNpcData == null)
			return;

		SelectNpcData.MyComment = new BaseNpcCommentInfo(packet.IllustratedNpcCommentInfo);
		UpdateEvaluationUI();
	}

	private void VoteIllustratedNpcAnsPacketHandler(PacketBase recvedPacket)
	{
		GCVoteIllustratedNpcAnsPacket packet = recvedPacket as GCVoteIllustratedNpcAnsPacket;
		// On success the vote is recorded locally by setting the VOTE mask and adding one vote and
		// its score to the NPC's totals, then the evaluation page is closed; a failed vote changes
		// nothing.
		if (packet.ErrorCode == 0)
		{
			NpcIllustrateData data = Player.Instance.GetNpcIllustrateData(packet.NpcTableId);
			if (data != null)
			{
				data.SetAccessMask(IllustratedNpcAccessMask.VOTE);
				++data.TotalCount;
				data.TotalScore += packet.StarScore;

				UpdateEvaluationUI();
			}

			// The completion dialog and page close happen even when the NPC is not found in the
			// player's data.
			SystemDialogData.Create(M2StrID.PAGE_CHARACTER_NPC_EVALUATION_SCORE_COMPLETE, DialogButtonType.ONE_BUTTON).Show();
			M2.UI.PopAdditivePage(UIPageKind.Page_Npc_Evaluation);
		}
	}
	#endregion
	#endregion
}
