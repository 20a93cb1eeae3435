/*
 * Shows a package shop page. Sale package and coin package table rows that pass the player's
 * checks are grouped into per-category lists sorted by SortIndex, and the tabs come from two fixed
 * category arrays. The selected category is shown either as one full-size bundle or as a scrolling
 * list. SetPageData sets the starting category before OnPostEnable builds the lists, scrolls the
 * tab strip and the package list, then calls CheckSequence, which rebuilds again once the tables
 * are updated. Packet handlers registered in Awake refresh the view after successful buys or
 * rewards, and resync the tables when the server reports a sale sequence error.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet;
using M2Share.Packet.CGPacket;

public class PagePackageShop : PageView
{
    /// <summary>
    /// Carries the category to open with and the package id the list should scroll to; the page
    /// receives it through SetPageData.
    /// </summary>
    public class PageData : PageBaseData
    {
        public ShopCategoryType Type;
        public int TargetPackageId;

        public PageData(ShopCategoryType type, int targetPackageId)
            : base(UIPageKind.Page_PackageShop)
        {
            Type = type;
            TargetPackageId = targetPackageId;
        }
    }

    public UIEventListener CoinShopListener;
    public UIEventListener CashShopListener;
    public UIEventListener RevocationDetailListener;
    public UIEventListener WebHelpListener;

    public UIRecyclingContent TabContent;
    public List<ShopCategoryType> TabList = new List<ShopCategoryType>();

    public GameObject FullSizeRoot;
    public UIPackageFullBundleData FullSizeBundleData;

    public GameObject ListSizeRoot;
    public UIRecyclingContent RecyclingContent;
    public GameObject RevocationRoot;

    public UIIndicator[] PackageIndicator;
    public Transform[] IndicatorRoot;

    public UIScrollBar ScrollBar;
    public UIScrollView ScrollView;
    public GameObject LeftArrow;
    public GameObject RightArrow;

    public ShopCategoryType Type;

    public Dictionary<ShopCategoryType, List<SalePackageDataBase>> ShopItemDic = new Dictionary<ShopCategoryType, List<SalePackageDataBase>>(new ShopCategoryTypeComparer());

    PageData mPageData;

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_PackageShop;
    }
    /// <summary>
    /// A null or differently typed argument leaves mPageData null and falls back to
    /// FIXED_AMOUNT_MONTHLY, so OnPostEnable then skips scrolling to a target package.
    /// </summary>
    public override void SetPageData(PageBaseData pageData)
    {
        mPageData = pageData as PageData;
        if (mPageData == null)
        {
            Type = ShopCategoryType.FIXED_AMOUNT_MONTHLY;
        }
        else
        {
            Type = mPageData.Type;
        }
    }

    public override void OnPostEnable()
    {
        // The SDK check runs only when the first call made the root active in the hierarchy, so
        // the root is shown only when both tests pass; if a parent is inactive, the SDK check is
        // skipped.
        RevocationRoot.SetActive(!PatchConfig.IsApproval);
        if (RevocationRoot.activeInHierarchy)
        {
            bool isEnable = SDKBinderManager.Instance.GetSdkProperty(SDKBoolProperty.ENABLE_REVOCATION_UI);
            RevocationRoot.SetActive(isEnable);
        }

        TabContent.ResetScrollPosition(true);

        // OnChangeTab must run before the lookups below, because it fills TabList and ShopItemDic
        // and may replace Type with the first tab.
        OnChangeTab();

        // FindIndex returns -1 when Type has no tab, for example when TabList is empty; the tab
        // strip is then left at its reset position.
        int index = TabList.FindIndex(x => x == Type);
        if (index > -1)
        {
            GUIHelper.SetScrollViewPosition(TabContent, index, TabList.Count, ScrollViewPosition.First);
        }

        // Scrolling to the target package only happens for list categories; a full-size category
        // shows just its first package, so there is nothing to scroll to.
        if (mPageData != null)
        {
            bool isFullSizeShopCategory = GShopHelper.IsFullSizeShopCategory(Type);
            if (isFullSizeShopCategory == false && ShopItemDic.ContainsKey(Type))
            {
                int foundIndex = ShopItemDic[Type].FindIndex(x => x.Id == mPageData.TargetPackageId);
                if (foundIndex > -1)
                {
                    GUIHelper.SetScrollViewPosition(RecyclingContent, foundIndex, ShopItemDic[Type].Count, ScrollViewPosition.First);
                }
            }
        }

        // CheckSequence rebuilds the lists again in its callback and passes false to UpdateUI, so
        // the list goes through ResetChild instead of SortAlphabetically.
        CheckSequence();

        Player.Instance.CheckShopCondAccumulate(AccumulateType.SHOP_AD);

        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PACKAGE_SHOP);
    }

    public override void OnPostDisable()
    {
        // Records the hash for the category being viewed as the page closes, then asks for the
        // package shop indicators to be refreshed and clears the page's web textures.
        Player.Instance.PushCheckPurchaseablePackageListHash(Type);
        IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.PACKAGE_SHOP);

        GUIHelper.ClearWebTextureDic(GUIHelper.WebTextureType.PackageShop);
    }

    void Awake()
    {
        // Each handler is registered with this page as its owner; the check, buy, billing, map
        // info, condition reward and provide rule answers all feed back into UpdateUI or
        // CheckSequence.
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_CheckCashItemCountAnsPacketId, CheckCashItemCountAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_BuyPackageItemAnsPacketId, BuyPackageItemAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_BillingPurchaseAnsPacketId, BillingPurchaseAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_PackageMapInfoAnsPacketId, PackageMapInfoAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_PackageItemCondRewardAnsPacketId, PackageItemCondRewardAnsPacketHandler);
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UpdateProvideRuleRewardAnsPacketId, UpdateProvideRuleRewardAnsPacketHandler);

        CoinShopListener.onClick = OnClickCoinShop;
        CashShopListener.onClick = OnClickCashShop;
        RevocationDetailListener.onClick = OnClickRevocationDetail;

        UIWebHelp.SetWebHelp(WebHelpListener, UIWebHelpKind.GUIDE_PACKAGE_SHOP_01);

        // PackageIndicator and IndicatorRoot are walked with the same index, so IndicatorRoot
        // needs at least as many entries as PackageIndicator.
        for (int i = 0; i < PackageIndicator.Length; ++i)
        {
            PackageIndicator[i].UpdateIndicatorPos(IndicatorRoot[i].transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER, false);
        }

        ScrollView.horizontalScrollBar = ScrollBar;
        ScrollBar.SetOnChangeAction(OnChangeScrollAction);
    }

    /// <summary>
    /// Rebuilds ShopItemDic from scratch, then derives TabList from it, so both always describe the
    /// same table snapshot.
    /// </summary>
    void UpdateShopItemDic()
    {
        ShopItemDic.Clear();
        foreach (var item in TableDataMgr.Instance.SalePackageTable)
        {
            var data = item.Value;
            if (Player.Instance.IsCorrectShopData(ShopType.SALE_PACKAGE, data) == false)
            {
                continue;
            }

            AddItem(data);
        }

        foreach (var item in TableDataMgr.Instance.SaleCoinPackageTable)
        {
            var data = item.Value;
            if (Player.Instance.IsCorrectShopData(ShopType.SALE_COIN_PACKAGE, data) == false)
            {
                continue;
            }

            // Coin package rows that the helper marks as VIP are left out of every tab, even when
            // they pass the player's check.
            if (GShopHelper.IsVipShopData(data) == true)
            {
                continue;
            }

            AddItem(data);
        }

        // Sorts each category by ascending SortIndex; List.Sort is not stable, so packages with
        // equal SortIndex may appear in any order.
        Comparison<SalePackageDataBase> call = delegate (SalePackageDataBase x, SalePackageDataBase y)
        {
            return x.SortIndex.CompareTo(y.SortIndex);
        };
        foreach (var item in ShopItemDic)
        {
            item.Value.Sort(call);
        }

        {
            // Tabs follow the order of PACKAGE_SHOP_CATEGORY and then COIN_PACKAGE_SHOP_CATEGORY,
            // and a tab exists only for a category holding at least one package; a category in
            // neither array gets no tab.
            TabList.Clear();
            {
                var typeArray = GShopHelper.PACKAGE_SHOP_CATEGORY;
                for (int i = 0; i < typeArray.Length; ++i)
                {
                    if (ShopItemDic.ContainsKey(typeArray[i]) == true)
                    {
                        TabList.Add(typeArray[i]);
                    }
                }
            }
            {
                var typeArray = GShopHelper.COIN_PACKAGE_SHOP_CATEGORY;
                for (int i = 0; i < typeArray.Length; ++i)
                {
                    if (ShopItemDic.ContainsKey(typeArray[i]) == true)
                    {
                        TabList.Add(typeArray[i]);
                    }
                }
            }
            // When the current Type lost its tab, the first tab is chosen instead; with no tabs at
            // all, Type is kept and UpdateUI finds no packages for it.
            if ((TabList.Count > 0) && (TabList.Exists(x => x == Type) == false))
            {
                Type = TabList[0];
            }

            UpdatePackageTabIndicators();
        }
    }

    /// <summary>
    /// Indicator i belongs to tab i, so PackageIndicator must have at least TabList.Count entries;
    /// indicators past the tab count keep their previous state.
    /// </summary>
    void UpdatePackageTabIndicators()
    {
        for (int i = 0; i < TabList.Count; ++i)
        {
            PackageIndicator[i].SafeSetActive(Player.Instance.IsPurchaseablePackageShopType(TabList[i]));
        }
    }

    /// <summary>
    /// Files a package under its UICategory, creating that category's list the first time it is
    /// met.
    /// </summary>
    void AddItem(SalePackageDataBase data)
    {
        var category = data.UICategory;
        List<SalePackageDataBase> list = null;
        if (ShopItemDic.TryGetValue(category, out list) == false)
        {
            list = new List<SalePackageDataBase>();
            ShopItemDic.Add(category, list);
        }
        list.Add(data);
    }

    /// <summary>
    /// After UpdateAllInfoTable completes, the callback rebuilds the lists from the refreshed
    /// tables and redraws without resetting the list position.
    /// </summary>
    void CheckSequence()
    {
        TableDataMgr.Instance.UpdateAllInfoTable(
            delegate ()
        {
            UpdateShopItemDic();
            UpdateUI(false);
        });
    }

    /// <summary>
    /// Passing true sends the list through SortAlphabetically and false through ResetChild; the tab
    /// strip is reset in both cases.
    /// </summary>
    void UpdateUI(bool resetPosition)
    {
        TabContent.ResetChild();

        bool isFullSizeShopCategory = GShopHelper.IsFullSizeShopCategory(Type);
        if (isFullSizeShopCategory == true)
        {
            ScrollBar.SafeSetActive(false);
            FullSizeRoot.SetActive(true);
            ListSizeRoot.SetActive(false);

            // A full-size category shows only the first package in its sorted list; a missing or
            // empty category hides the bundle.
            if (ShopItemDic.ContainsKey(Type) == true)
            {
                if (ShopItemDic[Type].Count > 0)
                {
                    FullSizeBundleData.gameObject.SetActive(true);
                    var data = ShopItemDic[Type][0];
                    FullSizeBundleData.SetData(data, GUIHelper.WebTextureType.PackageShop, OnClickBuy);
                }
                else
                {
                    FullSizeBundleData.gameObject.SetActive(false);
                }
            }
            else
            {
                FullSizeBundleData.gameObject.SetActive(false);
            }
        }
        else
        {
            ScrollBar.SafeSetActive(true);
            FullSizeRoot.SetActive(false);
            ListSizeRoot.SetActive(true);

            if (resetPosition == true)
            {
                RecyclingContent.SortAlphabetically();
            }
            else
            {
                RecyclingContent.ResetChild();
            }
        }
    }

    /// <summary>
    /// Returns the UI string for a tab; all fifteen VIP tiers share one string, and any category
    /// not listed gives an empty string.
    /// </summary>
    public string GetTabString(ShopCategoryType type)
    {
        string result = string.Empty;
        switch (type)
        {
            case ShopCategoryType.FIXED_AMOUNT_MONTHLY:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_FIXED_AMOUNT_MONTHLY, StringType.UI);
                break;
            case ShopCategoryType.FIXED_AMOUNT_MONTHLY_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_FIXED_AMOUNT_MONTHLY_MULTI, StringType.UI);
                break;
            case ShopCategoryType.PREMIUM:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_PREMIUM, StringType.UI);
                break;
            case ShopCategoryType.PREMIUM_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_PREMIUM_MULTI, StringType.UI);
                break;
            case ShopCategoryType.SPECIAL:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_SPECIAL, StringType.UI);
                break;
            case ShopCategoryType.SPECIAL_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_SPECIAL_MULTI, StringType.UI);
                break;
            case ShopCategoryType.SEASON:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_SEASON, StringType.UI);
                break;
            case ShopCategoryType.SEASON_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_SEASON_MULTI, StringType.UI);
                break;
            case ShopCategoryType.STARTER:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_STARTER, StringType.UI);
                break;
            case ShopCategoryType.STARTER_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_STARTER_MULTI, StringType.UI);
                break;
            case ShopCategoryType.FIXTURE_PC_LEVEL_CHECK:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_PC_LEVEL_CHECK, StringType.UI);
                break;
            case ShopCategoryType.FIXTURE_PC_LEVEL_CHECK_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_PC_LEVEL_CHECK_MULTI, StringType.UI);
                break;
            case ShopCategoryType.FIXTURE_TOWN_LEVEL_CHECK:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_TOWN_LEVEL_CHECK, StringType.UI);
                break;
            case ShopCategoryType.FIXTURE_TOWN_LEVEL_CHECK_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_TOWN_LEVEL_CHECK_MULTI, StringType.UI);
                break;
            case ShopCategoryType.RECOMMENDS:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_RECOMMEND, StringType.UI);
                break;
            case ShopCategoryType.RECOMMENDS_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_RECOMMEND_MULTI, StringType.UI);
                break;
            case ShopCategoryType.BEGINNERS:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_BEGINNER, StringType.UI);
                break;
            case ShopCategoryType.BEGINNERS_MULTI:
                result = M2Util.OutputString(M2StrID.PACKAGE_SHOP_TAB_BEGINNER_MULTI, StringType.UI);
                break;
            case ShopCategoryType.COIN_PREMIUM:
                result = M2Util.OutputString(M2StrID.COIN_PACKAGE_SHOP_TAB_PREMIUM, StringType.UI);
                break;
            case ShopCategoryType.COIN_PREMIUM_MULTI:
                result = M2Util.OutputString(M2StrID.COIN_PACKAGE_SHOP_TAB_PREMIUM_MULTI, StringType.UI);
                break;
            case ShopCategoryType.COIN_SPECIAL:
                result = M2Util.OutputString(M2StrID.COIN_PACKAGE_SHOP_TAB_SPECIAL, StringType.UI);
                break;
            case ShopCategoryType.COIN_SPECIAL_MULTI:
                result = M2Util.OutputString(M2StrID.COIN_PACKAGE_SHOP_TAB_SPECIAL_MULTI, StringType.UI);
                break;
            case ShopCategoryType.COIN_DIA:
                result = M2Util.OutputString(M2StrID.COIN_PACKAGE_SHOP_TAB_DIA, StringType.UI);
                break;
            case ShopCategoryType.COIN_DIA_MULTI:
                result = M2Util.OutputString(M2StrID.COIN_PACKAGE_SHOP_TAB_DIA_MULTI, StringType.UI);
                break;
            case ShopCategoryType.COIN_VIP_0:
            case ShopCategoryType.COIN_VIP_1:
            case ShopCategoryType.COIN_VIP_2:
            case ShopCategoryType.COIN_VIP_3:
            case ShopCategoryType.COIN_VIP_4:
            case ShopCategoryType.COIN_VIP_5:
            case ShopCategoryType.COIN_VIP_6:
            case ShopCategoryType.COIN_VIP_7:
            case ShopCategoryType.COIN_VIP_8:
            case ShopCategoryType.COIN_VIP_9:
            case ShopCategoryType.COIN_VIP_10:
            case ShopCategoryType.COIN_VIP_11:
            case ShopCategoryType.COIN_VIP_12:
            case ShopCategoryType.COIN_VIP_13:
            case ShopCategoryType.COIN_VIP_14:
                result = M2Util.OutputString(M2StrID.COIN_PACKAGE_SHOP_TAB_FIXED_AMOUNT_MONTHLY, StringType.UI);
                break;
        }
        return result;
    }

    /// <summary>
    /// Clicking the tab that is already selected does nothing; otherwise the hash is recorded for
    /// the category being left before Type changes.
    /// </summary>
    public void OnClickTab(ShopCategoryType type)
    {
        if (Type != type)
        {
            Player.Instance.PushCheckPurchaseablePackageListHash(Type);
            Type = type;
            OnChangeTab();
        }
    }

    /// <summary>
    /// Rebuilds the lists before the view so a switch sees current data, and passes true so the
    /// list goes through SortAlphabetically.
    /// </summary>
    void OnChangeTab()
    {
        M2.UI.UpdateTopBarVisible();

        UpdateShopItemDic();

        UpdateUI(true);
    }

    /// <summary>
    /// Records the hash for the current category and refreshes the tab indicators before calling
    /// pop and then push for the coin shop page.
    /// </summary>
    void OnClickCoinShop(GameObject obj)
    {
        Player.Instance.PushCheckPurchaseablePackageListHash(Type);
        UpdatePackageTabIndicators();

        M2.UI.PopAdditivePage(UIPageKind.Page_CoinShop);
        M2.UI.PushAdditivePage(UIPageKind.Page_CoinShop);
    }

    /// <summary>
    /// Same steps as the coin shop button, aimed at the cash shop page.
    /// </summary>
    void OnClickCashShop(GameObject obj)
    {
        Player.Instance.PushCheckPurchaseablePackageListHash(Type);
        UpdatePackageTabIndicators();

        M2.UI.PopAdditivePage(UIPageKind.Page_CashShop);
        M2.UI.PushAdditivePage(UIPageKind.Page_CashShop);
    }

    void OnClickRevocationDetail(GameObject obj)
    {
        M2.UI.PushAdditivePage(UIPageKind.Page_Revocation);
    }

    /// <summary>
    /// The product key hash is recorded before either path. Coin categories go through the helper
    /// with HandlePacket as the answer callback. Other packages send a check request that carries
    /// the current PACKAGE table sequence, so the server can reject a stale table.
    /// </summary>
    public void OnClickBuy(SalePackageDataBase data)
    {
        Player.Instance.PushCheckPurchasedPackageHash(data.ProductKey);

        if (GShopHelper.IsCoinPackageShopCategory(data.UICategory) == true)
        {
            GShopHelper.TryBuySaleCoinPackage(data, HandlePacket);
        }
        else
        {
            var reqPacket = new CGCheckCashItemCountReqPacket();
            reqPacket.SequenceNumber = TableDataMgr.Instance.GetCurrentSequence(InfoTableType.PACKAGE);
            reqPacket.Id = data.Id;
            reqPacket.ShopType = ShopType.SALE_PACKAGE;
            M2Network.GGameServer.Instance.Send(reqPacket);
        }
    }

    void OnChangeScrollAction()
    {
        // Returns early when there is no panel or no packages in the current category, so the line
        // count below is never zero.
        if (ScrollView.panel == null || !ShopItemDic.ContainsKey(Type) || ShopItemDic[Type].Count == 0)
        {
            return;
        }
        // The float division is rounded up, so a partial last line is counted. For example, 7
        // items at 3 per line gives 3.
        int lineCount = Mathf.CeilToInt((float)ShopItemDic[Type].Count / (float)RecyclingContent.ItemCountPerLine);
        GUIHelper.UpdateScrollbarArrow(ScrollView, RecyclingContent, LeftArrow, RightArrow, ScrollBar.value, lineCount);
    }

    /// <summary>
    /// Only the sale sequence error is acted on here: it reloads the tables through CheckSequence;
    /// other codes are ignored by this page.
    /// </summary>
    void CheckCashItemCountAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCheckCashItemCountAnsPacket packet = recvedPacket as GCCheckCashItemCountAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.INVALID_SALE_SEQUENCE_IN_CHECKCASH)
        {
            CheckSequence();
        }
    }

    /// <summary>
    /// A successful buy only redraws; the package lists themselves are not rebuilt here.
    /// </summary>
    void BuyPackageItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyPackageItemAnsPacket packet = recvedPacket as GCBuyPackageItemAnsPacket;
        if (packet.ErrorCode == 0)
        {
            UpdateUI(false);
        }
    }

    /// <summary>
    /// Unlike a plain buy, a successful billing answer rebuilds the package lists before redrawing.
    /// </summary>
    void BillingPurchaseAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBillingPurchaseAnsPacket packet = recvedPacket as GCBillingPurchaseAnsPacket;
        if (packet.ErrorCode == 0)
        {
            UpdateShopItemDic();
            UpdateUI(false);
        }
    }
    /// <summary>
    /// Redraws on every map info answer, whatever it contains.
    /// </summary>
    void PackageMapInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        UpdateUI(false);
    }
    void PackageItemCondRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPackageItemCondRewardAnsPacket packet = recvedPacket as GCPackageItemCondRewardAnsPacket;
        if (packet.ErrorCode == 0)
        {
            UpdateUI(false);
        }
    }

    void UpdateProvideRuleRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateProvideRuleRewardAnsPacket packet = recvedPacket as GCUpdateProvideRuleRewardAnsPacket;
        if (packet.errorCode == 0)
        {
            UpdateUI(false);
        }
    }


    /// <summary>
    /// Walks the bundled results of the coin package request; a result whose id matches the case is
    /// passed to the VIP buy handler, and all others are skipped.
    /// </summary>
    void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < ansPacket.ResultList.Count; ++i)
        {
            var packetBase = ansPacket.ResultList[i];
            var packetId = packetBase.PacketId;
            switch (packetId)
            {
                case 4484:
                    BuyVIPPackageAnsPacketHandler(packetBase);
                    break;
            }
        }
    }
    /// <summary>
    /// Success rebuilds the lists and redraws; a sale sequence error reloads the tables; any other
    /// code changes nothing.
    /// </summary>
    void BuyVIPPackageAnsPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as GCBuyVIPPackageAnsPacket;
        if (packet.ErrorCode == 0)
        {
            UpdateShopItemDic();
            UpdateUI(false);
        }
        else if (packet.ErrorCode == ContentsErrorCode.INVALID_SALE_SEQUENCE_IN_CHECKCASH)
        {
            CheckSequence();
        }
    }
}
