/*
 * Cash shop page that groups the cash and coin sale entries the player passes for the cash shop
 * into per-category lists. Categories that have entries become tabs, and the current tab's entries
 * fill a recycling list. SetPageData picks the starting tab, then OnPostEnable builds the lists at
 * once and again after TableDataMgr refreshes its tables. Purchase, billing, VIP and map answers
 * reach handlers registered in Awake, which either rebuild the lists or only redraw them. Type is
 * the shared state: tab clicks, list building and the scroll arrows all read it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using SytaVia;

using Stream = M2Share.Packet.CGPacket;

public class PageCashShop : PageView
{
	public UIEventListener CoinShopListener;
	public UIEventListener PackageShopListener;
	public UIEventListener WebHelpListener;

	public UIRecyclingContent TabContent;
	public UIRecyclingContent RecyclingContent;

	public UIScrollBar ScrollBar;
	public UIScrollView ScrollView;

	public GameObject LeftArrow;
	public GameObject RightArrow;

	public ShopCategoryType Type;

	public List<ShopCategoryType> TabList = new List<ShopCategoryType>();
	/// <summary>
	/// Category lists keyed by each entry's UICategory, with keys compared through
	/// ShopCategoryTypeComparer. UpdateShopItemDic rebuilds it from scratch, so it holds only
	/// categories with at least one entry.
	/// </summary>
	public Dictionary<ShopCategoryType, List<SaleDataBase>> ShopItemDic = new Dictionary<ShopCategoryType, List<SaleDataBase>>(new ShopCategoryTypeComparer());
	
	/// <summary>
	/// page data
	/// </summary>
	private PageData mPageData;

	// Page data class
	public class PageData : PageBaseData
	{
		public ShopCategoryType Type;
		public int TargetIndex;
		public System.Action OnDisableDelegate;

		// Constructor
		public PageData(ShopCategoryType type, int targetIndex = 0, System.Action onDisableDeleagate = null) : base(UIPageKind.Page_CashShop)
		{
			Type = type;
			TargetIndex = targetIndex;
			OnDisableDelegate = onDisableDeleagate;
		}
	};
	
	public override UIPageKind GetPageKind() { return UIPageKind.Page_CashShop; }
	
	public override void SetPageData(PageBaseData pageData)
	{
		mPageData = pageData as PageData;

		// Without PageData of this type the page opens on RECOMMEND. UpdateShopItemDic later moves
		// Type to the first tab if RECOMMEND has no entries.
		if (mPageData == null)
			Type = ShopCategoryType.RECOMMEND;
		else
			Type = mPageData.Type;
	}

	public override void OnPostEnable()
	{
		TabContent.ResetScrollPosition(true);

		// Runs before the FindIndex below because it builds TabList and may replace Type with the
		// first tab.
		OnChangeTab();

		int index = TabList.FindIndex(x => x == Type);

		if (index > -1)
			GUIHelper.SetScrollViewPosition(TabContent, index, TabList.Count, ScrollViewPosition.First);

		// TargetIndex scrolls the item list only when page data exists and Type is a key.
		// Otherwise the item list stays as OnChangeTab left it.
		if (mPageData != null && ShopItemDic.ContainsKey(Type))
			GUIHelper.SetScrollViewPosition(RecyclingContent, mPageData.TargetIndex, ShopItemDic[Type].Count, ScrollViewPosition.First);

		// Asks TableDataMgr to refresh its tables. The callback rebuilds the lists and redraws
		// with UpdateUI(false), not the SortAlphabetically path that tab changes take.
		CheckSequence();

		IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);

		Player.Instance.CheckShopCondAccumulate(AccumulateType.SHOP_OPEN);
	}

	public override void OnPostDisable()
	{
		try
		{
			// The caller's callback is wrapped so an exception in it is logged rather than
			// escaping OnPostDisable.
			if (mPageData != null && mPageData.OnDisableDelegate != null)
				mPageData.OnDisableDelegate();
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	void Awake()
	{
		// Each answer packet is bound to a handler with this page as owner; each handler below
		// acts only on the error codes it checks.
		PacketHandler.SetPacketHandler(this, Stream.CGPacketId.GC_CheckCashItemCountAnsPacketId, CheckCashItemCountAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, Stream.CGPacketId.GC_BuyCashItemAnsPacketId, BuyCashItemAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, Stream.CGPacketId.GC_BuyCoinItemAnsPacketId, BuyCoinItemAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, Stream.CGPacketId.GC_BillingPurchaseAnsPacketId, BillingPurchaseAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, Stream.CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, Stream.CGPacketId.GC_CashMapInfoAnsPacketId, CashMapInfoAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, Stream.CGPacketId.GC_CoinMapInfoAnsPacketId, CoinMapInfoAnsPacketHandler);
		PacketHandler.SetPacketHandler(this, Stream.CGPacketId.GC_ExchangeShopBonusPointAnsPacketId, ExchangeShopBonusPointAnsPacketHandler);

		UIFocusInfo.SetFocusInfo(CoinShopListener, UIFocusKind.COINSHOP_BUTTON, 0);
		CoinShopListener.onClick = OnClickCoinShop;
		PackageShopListener.onClick = OnClickPackageShop;

		UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_CASH_SHOP_01);
		// The scroll bar drives the horizontal scroll view, and each change of its value runs
		// OnChangeScrollAction to update the arrows.
		ScrollView.horizontalScrollBar = ScrollBar;
		ScrollBar.SetOnChangeAction(OnChangeScrollAction);
	}

	void UpdateShopItemDic()
	{
		// Rebuild order: clear, add filtered entries from both tables, sort each list, then derive
		// TabList from the category order in GShopHelper.CASH_SHOP_CATEGORY.
		ShopItemDic.Clear();

		foreach (var pair in TableDataMgr.Instance.SaleCashTable)
		{
			SaleCashData data = pair.Value;

			if (Player.Instance.IsCorrectShopData(ShopType.CashShop, data))
				AddItem(data);
		}

		foreach (var pair in TableDataMgr.Instance.SaleCoinTable)
		{
			SaleCoinData data = pair.Value;

			if (Player.Instance.IsCorrectShopData(ShopType.CashShop, data))
				AddItem(data);
		}

		// Sorts by ascending SortIndex. List.Sort is not stable, so entries with equal SortIndex
		// may come out in any order.
		System.Comparison<SaleDataBase> comparison = (x, y) =>
		{
			return x.SortIndex.CompareTo(y.SortIndex);
		};

		foreach (var pair in ShopItemDic)
			pair.Value.Sort(comparison);

		TabList.Clear();

		// TabList follows this array's order, not the dictionary's, and skips categories without
		// entries. A category that has entries but is missing from the array gets no tab.
		ShopCategoryType[] categoryTypes = GShopHelper.CASH_SHOP_CATEGORY;

		for (int i = 0; i < categoryTypes.Length; i++)
		{
			if (ShopItemDic.ContainsKey(categoryTypes[i]))
				TabList.Add(categoryTypes[i]);
		}

		// Example: with tabs [COIN, EVENT] and Type CASH, Type becomes COIN. With no tabs, Type
		// stays as it is and may not be a key, which is why readers check ContainsKey.
		if (TabList.Count > 0 && !TabList.Exists(x => x == Type))
			Type = TabList[0];
	}

	/// <summary>
	/// Appends the entry to its UICategory list, creating the list the first time that category
	/// appears.
	/// </summary>
	void AddItem(SaleDataBase data)
	{
		ShopCategoryType category = data.UICategory;
		List<SaleDataBase> list = null;

		if (!ShopItemDic.TryGetValue(category, out list))
		{
			list = new List<SaleDataBase>();
			ShopItemDic.Add(category, list);
		}

		list.Add(data);
	}

	private void CheckSequence()
	{
		TableDataMgr.Instance.UpdateAllInfoTable(() =>
		{
			UpdateShopItemDic();
			UpdateUI(false);
		});
	}

	/// <summary>
	/// The tab list always gets ResetChild. The item list takes SortAlphabetically when
	/// resetPosition is true (tab changes) and ResetChild otherwise (answers and table refreshes).
	/// </summary>
	private void UpdateUI(bool resetPosition)
	{
		TabContent.ResetChild();

		if (resetPosition)
			RecyclingContent.SortAlphabetically();
		else
			RecyclingContent.ResetChild();
	}

	public string GetTabString(ShopCategoryType type)
	{
		// Types without a case here, such as RECOMMEND, get an empty label.
		string text = string.Empty;

		switch(type)
		{
		case ShopCategoryType.CASH:
			text = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_CASH, StringType.UI, true);
			break;
		case ShopCategoryType.COIN:
			text = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_COIN_MILEAGE, StringType.UI, true);
			break;
		case ShopCategoryType.RUBIT:
			text = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_RUBIT, StringType.UI, true);
			break;
		case ShopCategoryType.COSTUME:
			text = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_COSTUME, StringType.UI, true);
			break;
		case ShopCategoryType.CONSUMABLE:
			text = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_EXPENDABLE, StringType.UI, true);
			break;
		case ShopCategoryType.EVENT:
			text = M2Util.OutputString(M2StrID.CODE_SHOP_CATEGORY_EVENT, StringType.UI, true);
			break;
		}

		return text;
	}

	public void OnClickTab(ShopCategoryType type)
	{
		// Clicking the current tab does nothing, so its list is neither rebuilt nor redrawn.
		if (Type != type)
		{
			Type = type;
			OnChangeTab();
		}
	}

	private void OnChangeTab()
	{
		// A tab change rebuilds the lists before redrawing, so the new tab shows entries filtered
		// at click time.
		M2.UI.UpdateTopBarVisible();
		UpdateShopItemDic();
		UpdateUI(true);
	}
	
	private void OnClickCoinShop(GameObject obj)
	{
		// The page kind is popped before it is pushed again; the package shop handler below does
		// the same for its own page.
		M2.UI.PopAdditivePage(UIPageKind.Page_CoinShop);
		M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop);
	}
	
	private void OnClickPackageShop(GameObject obj)
	{
		M2.UI.PopAdditivePage(UIPageKind.Page_PackageShop);
		M2.UI.PushAdditivePage(UIPageKind.Page_PackageShop);
	}

	public void OnClickBuy(SaleDataBase saleData)
	{
		// Entries the player cannot buy return silently; otherwise the buy page opens on top with
		// this sale entry.
		if (!Player.Instance.IsPurchaseableShopItem(saleData))
			return;

		PageBuyShopItem.PageData data = new PageBuyShopItem.PageData(saleData);
		M2.UI.PushAdditivePage(UIPageKind.Page_BuyShopItem, data);
	}

	void OnChangeScrollAction()
	{
		// Indexes ShopItemDic[Type] below, so a Type that is not a key returns early.
		if (ScrollView.panel == null || !ShopItemDic.ContainsKey(Type) || ShopItemDic[Type].Count == 0)
			return;

		// Number of item lines; with 10 items and 4 per line this is 2.5, rounded up to 3 when
		// passed on.
		float itemCount = (float)ShopItemDic[Type].Count / (float)RecyclingContent.ItemCountPerLine;

		GUIHelper.UpdateScrollbarArrow(ScrollView, RecyclingContent, LeftArrow, RightArrow, ScrollBar.value, Mathf.CeilToInt(itemCount));
	}

	private void CheckCashItemCountAnsPacketHandler(PacketBase recvedPacket)
	{
		Stream.GCCheckCashItemCountAnsPacket ansPacket = recvedPacket as Stream.GCCheckCashItemCountAnsPacket;

		// Only RESET_SALE_DATA is acted on: it reruns the table refresh and rebuild. Other codes
		// are ignored.
		if (ansPacket.ErrorCode == ContentsErrorCode.RESET_SALE_DATA)
			CheckSequence();
	}

	private void BuyCashItemAnsPacketHandler(PacketBase recvedPacket)
	{
		Stream.GCBuyCashItemAnsPacket ansPacket = recvedPacket as Stream.GCBuyCashItemAnsPacket;

		// A successful cash purchase only redraws; it does not rebuild the lists, unlike the coin
		// and billing handlers below.
		if (ansPacket.ErrorCode == ContentsErrorCode.NOERR)
		{
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
			UpdateUI(false);
		}
	}

	private void BuyCoinItemAnsPacketHandler(PacketBase recvedPacket)
	{
		Stream.GCBuyCoinItemAnsPacket ansPacket = recvedPacket as Stream.GCBuyCoinItemAnsPacket;

		// Success rebuilds the lists and redraws. RESET_SALE_DATA instead goes through
		// CheckSequence, so the tables are refreshed before the rebuild.
		if (ansPacket.ErrorCode == ContentsErrorCode.NOERR)
		{
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PAYMENT);
			UpdateShopItemDic();
			UpdateUI(false);
		}
		else if (ansPacket.ErrorCode == ContentsErrorCode.RESET_SALE_DATA)
		{
			CheckSequence();
		}
	}

	public void BillingPurchaseAnsPacketHandler(PacketBase recvedPacket)
	{
		Stream.GCBillingPurchaseAnsPacket ansPacket = recvedPacket as Stream.GCBillingPurchaseAnsPacket;

		if (ansPacket.ErrorCode == ContentsErrorCode.NOERR)
		{
			UpdateShopItemDic();
			UpdateUI(false);
		}
	}

	private void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
	{
		Stream.GCUpdateVIPLevelAndExpAnsPacket ansPacket = recvedPacket as Stream.GCUpdateVIPLevelAndExpAnsPacket;

		// Only a level-up redraws; other VIP experience updates leave the page as it is.
		if (!ansPacket.IsLevelup)
			return;

		UpdateUI(false);
	}

	private void CashMapInfoAnsPacketHandler(PacketBase recvedPacket)
	{
		// Map info answers redraw whatever their content.
		UpdateUI(false);
	}

	private void CoinMapInfoAnsPacketHandler(PacketBase recvedpacket)
	{
		UpdateUI(false);
	}

	private void ExchangeShopBonusPointAnsPacketHandler(PacketBase recvedPacket)
	{
		Stream.GCExchangeShopBonusPointAnsPacket ansPacket = recvedPacket as Stream.GCExchangeShopBonusPointAnsPacket;

		if (ansPacket.ErrorCode == ContentsErrorCode.NOERR)
		{
		}
	}
}
