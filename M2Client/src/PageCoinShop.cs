/*
 * Shows the coin shop page, with one tab per shop category that has items for the player.
 * SetPageData picks the starting category. OnPostEnable rebuilds ShopItemDic and TabList, scrolls
 * to that tab and to the target item, and then asks for a table refresh that rebuilds everything
 * again. ShopItemDic and TabList are rebuilt from scratch each time, from the cash and coin sale
 * tables filtered for the player. The packet handlers registered in Awake refresh the page after
 * purchase and map info answers, and the current tab is held in Type.
 */
using System;
using System.Collections.Generic;

public class PageCoinShop : PageView
{
	#region UI
	public UIEventListener CashShopListener;
	public UIEventListener PackageShopListener;
	public UIEventListener WebHelpListener;

	public UIRecyclingContent TabContent;
	public UIRecyclingContent RecyclingContent;
	public UIScrollBar ScrollBar;
	public UIScrollView ScrollView;
	public UnityEngine.GameObject LeftArrow;
	public UnityEngine.GameObject RightArrow;
	#endregion

	#region Data
	public class PageData : PageBaseData
	{
		public SytaVia.ShopCategoryType Type;
		public int TargetIndex;
		public Action OnDisableDelegate;

		public PageData() : base(UIPageKind.Page_CoinShop) { }
		public PageData(SytaVia.ShopCategoryType type, int targetIndex = 0, Action onDisableDeleagate = null)
            : base(UIPageKind.Page_CoinShop)
        {
			Type = type;
			TargetIndex = targetIndex;
			OnDisableDelegate = onDisableDeleagate;
		}
	}

	/// <summary>
	/// Picks the tab from the stage type. Event stage types map to the glory coin tab. Story CBT,
	/// training room and any other type map to the friendship tab. TargetIndex stays 0 and no
	/// disable callback is set.
	/// </summary>
	public class StageTypePageData : PageData
	{
		public StageTypePageData(SytaVia.StageType type)
		{
			switch (type)
			{
				case SytaVia.StageType.STORY_EVENT:
				case SytaVia.StageType.PICKUP_EVENT:
				case SytaVia.StageType.DUEL_EVENT:
				case SytaVia.StageType.RAID_EVENT:
				case SytaVia.StageType.RAID_EX_CBT_EVENT:
				case SytaVia.StageType.RAID_TRYST_CBT_EVENT:
				{
					Type = SytaVia.ShopCategoryType.COIN_SHOP_GLORY;
					break;
				}
				case SytaVia.StageType.STORY_CBT:
				case SytaVia.StageType.TRAINING_ROOM:
				default:
				{
					Type = SytaVia.ShopCategoryType.COIN_SHOP_FRIENDSHIP;
					break;
				}
			}
		}
	}

	/// <summary>
	/// This is null when the page data was missing or not a PageData. In that case there is no item
	/// scroll target and no disable callback.
	/// </summary>
	private PageData mPageData = null;

	public SytaVia.ShopCategoryType Type;
	public List<SytaVia.ShopCategoryType> TabList = new List<SytaVia.ShopCategoryType>();
	/// <summary>
	/// Keyed by each item's UICategory. A category key exists only if at least one item passed the
	/// filters, so ContainsKey doubles as a "tab has items" check.
	/// </summary>
	public Dictionary<SytaVia.ShopCategoryType, List<SytaVia.SaleDataBase>> ShopItemDic = new Dictionary<SytaVia.ShopCategoryType, List<SytaVia.SaleDataBase>>(new ShopCategoryTypeComparer());
	#endregion

	#region PageImplements
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_CoinShop;
	}

	public override void SetPageData(PageBaseData pageData)
	{
		// Any other page data type, or null, falls back to the friendship tab.
		mPageData = pageData as PageData;
		if (mPageData == null)
		{
			Type = SytaVia.ShopCategoryType.COIN_SHOP_FRIENDSHIP;
		}
		else
		{
			Type = mPageData.Type;
		}
	}

	public override void OnPostEnable()
	{
		// OnChangeTab must run before the index lookup. It fills TabList and may replace Type with
		// the first tab when the requested category has no items.
		TabContent.ResetScrollPosition(true);
		OnChangeTab();

		int index = TabList.FindIndex(_ => _ == Type);
		if (index > -1)
		{
			GUIHelper.SetScrollViewPosition(TabContent, index, TabList.Count);
		}

		// TargetIndex is applied only when the current category has items.
		if (mPageData != null && ShopItemDic.ContainsKey(Type))
		{
			GUIHelper.SetScrollViewPosition(RecyclingContent, mPageData.TargetIndex, ShopItemDic[Type].Count);
		}

		CheckSequence();
		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
		Player.Instance.CheckShopCondAccumulate(AccumulateType.COIN_SHOP);
	}

	public override void OnPostDisable()
	{
		// An exception from the caller's callback is logged instead of thrown, so disabling the
		// page still finishes.
		try
		{
			if (mPageData != null && mPageData.OnDisableDelegate != null)
			{
				mPageData.OnDisableDelegate();
			}
		}
		catch (Exception exception)
		{
			UnityEngine.Debug.LogException(exception);
		}
	}
	#endregion

	#region Private Methods
	private void Awake()
	{
		// packet
		PacketHandler.SetPacketHandler(this,
			M2Share.Packet.CGPacket.CGPacketId.GC_BuyCoinItemAnsPacketId, BuyCoinItemAnsPacketHandler);
		PacketHandler.SetPacketHandler(this,
			M2Share.Packet.CGPacket.CGPacketId.GC_CashMapInfoAnsPacketId, CashMapInfoAnsPacketHandler);
		PacketHandler.SetPacketHandler(this,
			M2Share.Packet.CGPacket.CGPacketId.GC_CoinMapInfoAnsPacketId, CoinMapInfoAnsPacketHandler);

		CashShopListener.onClick = OnClickCashShop;
		PackageShopListener.onClick = OnClickPackageShop;
		UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_COIN_SHOP_01);

		// Scroll Bar
		ScrollView.horizontalScrollBar = ScrollBar;
		// Each scroll bar change updates the left and right arrows for the current tab.
		ScrollBar.SetOnChangeAction(
			() =>
			{
				OnChangeScrollAction();
			});
	}

	private void UpdateShopItemDic()
	{
		// Rebuilds from scratch. Cash items are added first, then coin items; gacha entries are
		// skipped only from the coin table.
		ShopItemDic.Clear();
		foreach (var data in TableDataMgr.Instance.SaleCashTable)
		{
			if (Player.Instance.IsCorrectShopData(SytaVia.ShopType.CoinShop, data.Value) == false)
				continue;

			AddItem(data.Value);
		}

		foreach (var data in TableDataMgr.Instance.SaleCoinTable)
		{
			if (Player.Instance.IsCorrectShopData(SytaVia.ShopType.CoinShop, data.Value) == false)
				continue;

			// 가챠는 여기서 표시하지 않는다
			if (GShopHelper.IsGachaShopData(data.Value.UICategory))
				continue;

			AddItem(data.Value);
		}

		Comparison<SytaVia.SaleDataBase> comparer = (x, y) =>
		{
			return x.SortIndex.CompareTo(y.SortIndex);
		};

		// Each category list is sorted ascending by SortIndex. The sort runs after both tables are
		// added, so cash and coin items mix in one order.
		foreach (var list in ShopItemDic.Values)
		{
			list.Sort(comparer);
		}

		TabList.Clear();
		// Tab order follows the fixed COIN_SHOP_CATEGORY order, not the dictionary order.
		foreach (var tabType in GShopHelper.COIN_SHOP_CATEGORY)
		{
			if (ShopItemDic.ContainsKey(tabType) == true)
			{
				TabList.Add(tabType);
			}
		}
		// If no category has items, TabList is empty and Type is kept. OnChangeScrollAction then
		// returns early because the key is missing.
		if (TabList.Count > 0 && TabList.Exists(_ => _ == Type) == false)
		{
			Type = TabList[0];
		}
	}

	private void AddItem(SytaVia.SaleDataBase data)
	{
		var type = data.UICategory;
		List<SytaVia.SaleDataBase> list = null;
		// Creates the category list the first time an item of that category is seen.
		if (ShopItemDic.TryGetValue(type, out list) == false)
		{
			list = new List<SytaVia.SaleDataBase>();
			ShopItemDic.Add(type, list);
		}
		list.Add(data);
	}
	#endregion

	#region Sequence
	private void CheckSequence()
	{
		// The refreshed tables rebuild the dictionary and UI once the callback runs. It passes
		// false, as the purchase and map info paths also do, while tab changes pass true.
		TableDataMgr.Instance.UpdateAllInfoTable(
			() =>
				{
					UpdateShopItemDic();
					UpdateUI(false);
				});
	}

	private void UpdateUI(bool resetPosition)
	{
		TabContent.ResetChild();

		if (resetPosition)
		{
			RecyclingContent.SortAlphabetically();
		}
		else
		{
			RecyclingContent.ResetChild();
		}
	}

	public string GetTabString(SytaVia.ShopCategoryType type)
	{
		// Categories not listed below give an empty label.
		string tabString = string.Empty;
		switch (type)
		{
			case SytaVia.ShopCategoryType.COIN_SHOP_FRIENDSHIP:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_FRIENDSHIP, StringType.UI, true);
				break;
			case SytaVia.ShopCategoryType.COIN_SHOP_NPC_RETIRE_COIN:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_NPC_RETIRE_COIN, StringType.UI, true);
				break;
			case SytaVia.ShopCategoryType.COIN_SHOP_LAND_COIN:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_LAND_COIN, StringType.UI, true);
				break;
			case SytaVia.ShopCategoryType.COIN_SHOP_TOWN_BATTLE:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_TOWN_BATTLE, StringType.UI, true);
				break;
			case SytaVia.ShopCategoryType.COIN_SHOP_GLORY:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_GLORY, StringType.UI, true);
				break;
			case SytaVia.ShopCategoryType.COIN_SHOP_TOWER_SHOP:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_TOWER_SHOP, StringType.UI, true);
				break;
			case SytaVia.ShopCategoryType.COIN_SHOP_GUILD_SHOP:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_GUILD_SHOP, StringType.UI, true);
				break;
			case SytaVia.ShopCategoryType.COIN_SHOP_PARTY_DUNGEON:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_PARTY_DUNGEON, StringType.UI, true);
				break;
			case SytaVia.ShopCategoryType.COIN_SHOP_GET_TOWN_SETS:
				tabString = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_TOWN_SET, StringType.UI, true);
				break;
			default:
				break;
		}

		return tabString;
	}

	public void OnClickTab(SytaVia.ShopCategoryType type)
	{
		// Clicking the tab that is already selected does nothing.
		if (Type != type)
		{
			Type = type;
			OnChangeTab();
		}

	}
	private void OnChangeTab()
	{
		// The dictionary and tab list are rebuilt before the UI is redrawn, so the views read the
		// new data.
		M2.UI.UpdateTopBarVisible();
		UpdateShopItemDic();
		UpdateUI(true);
	}

	private void OnClickCashShop(UnityEngine.GameObject obj)
	{
		// Pops the cash shop page and pushes it again with no page data.
		M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);
		M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, null);
	}
	private void OnClickPackageShop(UnityEngine.GameObject obj)
	{
		// Pops the package shop page and pushes it again with no page data.
		M2.UI.PopAdditivePage(UIPageKind.Page_PackageShop);
		M2.UI.PushAdditivePage(UIPageKind.Page_PackageShop, null);
	}

	public void OnClickBuy(SytaVia.SaleDataBase saleData)
	{
		// The check returns early when the item cannot be bought. The dialog takes a coin or a
		// cash entry alike.
		if (Player.Instance.IsPurchaseableShopItem(saleData, true) == false)
		{
			return;
		}

		// The buy page gets the selected sale entry as its page data.
		PageBuyShopItem.PageData pageData = new PageBuyShopItem.PageData(saleData);
		M2.UI.PushAdditivePage(UIPageKind.Page_BuyShopItem, pageData);
	}
	private void OnChangeScrollAction()
	{
		// Skips the arrow update when the panel is missing or the current tab has no items. This
		// also avoids a zero line count.
		if (ScrollView.panel == null ||
				ShopItemDic.ContainsKey(Type) == false ||
				ShopItemDic[Type].Count == 0)
		{
			return;
		}

		// Line count as a fraction. For example, 10 items at 4 per line gives 2.5, which is
		// rounded up to 3 when passed on.
		float maxLineCount = ShopItemDic[Type].Count
											/ (float)RecyclingContent.ItemCountPerLine;
		GUIHelper.UpdateScrollbarArrow(ScrollView, RecyclingContent,
															LeftArrow, RightArrow, ScrollBar.value, (int)Math.Ceiling(maxLineCount));
	}
	#endregion

	#region Packet Handler
	private void BuyCoinItemAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCBuyCoinItemAnsPacket;
		// On success the item lists are rebuilt from the tables already loaded, with no table
		// refresh. VALUE1_IS_INVALID triggers a full table refresh through CheckSequence, and any
		// other error code is ignored.
		if (SytaVia.ContentsErrorCode.SUCCESS == packet.ErrorCode)
		{
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
			UpdateShopItemDic();
			UpdateUI(false);
		}
		else if (SytaVia.ContentsErrorCode.VALUE1_IS_INVALID == packet.ErrorCode)
		{
			CheckSequence();
		}
	}

	private void CashMapInfoAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		// The UI is redrawn without rebuilding ShopItemDic.
		UpdateUI(false);
	}

	private void CoinMapInfoAnsPacketHandler(SytaVia.PacketBase recvedpacket)
	{
		// This does the same as the cash map answer: a redraw only.
		UpdateUI(false);
	}
	#endregion
}
