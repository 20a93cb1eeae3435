/*
 * Shows the VIP shop page: the player's VIP level and experience, the currency still needed for a
 * chosen VIP level, and the VIP package sold for that level. TitleVipLevel is the level being
 * browsed, and every UpdateUI pass reads from it. ShopItemDic holds one sale package per VIP level
 * and is rebuilt from the sale table whenever tables or purchases change. UpdateUI runs with reset
 * true when the page opens or the browsed level changes. It runs with reset false after tables
 * reload, after a purchase succeeds, or after the server pushes a VIP level or experience update.
 */
using System.Collections.Generic;
using SytaVia;
using M2Network;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;

public class PageVipShop : PageViewWithPageWindow
{
    public class VipPackageReward
    {
        public RewardType Type;
        public string TableName;
        public int Amount;
    }
    public UIVipMark VipMark;
    public UISlider Exp;
    public UILabel ExpLabel;

    public UILabel RequireCurrencyLabel;
    public GameObject RequireCurrencyPointRoot;
    public UILabel REquireCurrenyType;
    public UILabel RequireCurrencyPoint;

    public UILabel InfoTitle;
    public UILabel InfoPageIndex;
    public UIRecyclingContent InfoContent;

    public UIVipPackageBundleData[] PackageBundleDatas;

    public UIPoint Value;
    public UIPoint Cost;

    public UIEventListener ChargeListener;
    public UIEventListener PrevListener;
    public UIEventListener NextListener;
    public UIEventListener BuyListener;
    public UILabel BuyLabel;

    /// <summary>
    /// Backing field for TitleVipLevel, the VIP level whose package and requirements are on screen.
    /// </summary>
    private M2Int mTitleVipLevel;

    /// <summary>
    /// Maps a VIP level limit to the one sale package chosen for that level by AddItem.
    /// </summary>
    public Dictionary<int, SaleCoinPackageData> ShopItemDic = new Dictionary<int, SaleCoinPackageData>();

    public override UIPageKind GetPageKind()
    {
        return UIPageKind.Page_Vip_Shop;
    }

    public override void OnPostEnable()
    {
        // Opens on the level after the player's own, clamped by the setter, so a player at max
        // level 10 sees level 10 rather than 11.
        TitleVipLevel = Player.Instance.VipLevel + 1;
        UpdateShopItemDic();
        UpdateUI(true);
        // The first UpdateUI uses cached tables, and CheckSequence then refreshes the tables and
        // redraws without resetting positions.
        CheckSequence();
    }

    public override UIEventListener.VoidDelegate CloseCallback
    {
        get { return OnClickClose; }
    }

    public override UIWebHelpKind[] WebHelpKind { get { return new[] { UIWebHelpKind.GUIDE_VIP_01 }; } }

    public override string TitleLabelInfo { get { return M2Util.OutputString(M2StrID.VIP_SHOP_TITLE, StringType.UI); } }

    public M2Int TitleVipLevel
    {
        get { return mTitleVipLevel; }
        private set
        {
            // Only the upper bound is clamped here; the lower bound is kept by UpdateButton hiding
            // Prev at level 1.
            mTitleVipLevel = Mathf.Min(value, VipSystem.Instance.MaxVipLevel);
        }
    }

    private void Awake()
    {
        // The server pushes VIP level and experience changes, and
        // UpdateVIPLevelAndExpAnsPacketHandler redraws from them.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_UpdateVIPLevelAndExpAnsPacketId, UpdateVIPLevelAndExpAnsPacketHandler);
        ChargeListener.onClick = OnClickCharge;
        PrevListener.onClick = OnClickPrev;
        NextListener.onClick = OnClickNext;
        BuyListener.onClick = OnClickBuy;
    }

    private void UpdateShopItemDic()
    {
        // Cleared first so packages that no longer pass the shop filters drop out on each rebuild.
        ShopItemDic.Clear();
        foreach (var item in TableDataMgr.Instance.SaleCoinPackageTable)
        {
            var data = item.Value;
            if (Player.Instance.IsCorrectShopData(ShopType.SALE_COIN_PACKAGE, data) && GShopHelper.IsVipShopData(data))
            {
                AddItem(data);
            }
        }
    }

    private void AddItem(SaleCoinPackageData data)
    {
        // Looks up the VIP_SET row for the package's required level, which names the one package
        // allowed at that level.
        var table = M2TableDB.VIP_SET.GetDataByLEVEL(data.VipLevelLimit);
        // Levels whose row names no package get no entry, so the page shows the cannot-purchase
        // state for them.
        if (table.VIP_PACKAGE.IsNullOrEmtpyOrZero())
        {
            return;
        }
        if (table.VIP_PACKAGE == data.Name)
        {
            // Only the package whose Name equals the row's VIP_PACKAGE is kept; if several match,
            // the last one in the table wins.
            ShopItemDic[data.VipLevelLimit] = data;
        }
    }

    private void CheckSequence()
    {
        // The callback runs after the table refresh, rebuilding the dictionary from the fresh data
        // and redrawing without a reset.
        TableDataMgr.Instance.UpdateAllInfoTable(() =>
        {
            UpdateShopItemDic();
            UpdateUI(false);
        });
    }

    private void UpdateUI(bool reset)
    {
        // Each step reads Player.Instance, TitleVipLevel or ShopItemDic directly, so the calls do
        // not depend on each other's order.
        UpdateVipLevel();
        UpdateRequireMagicStone();
        UpdateTitle();
        UpdateInfoPageIndex();
        UpdateInfoList(reset);
        UpdatePackageList(reset);
        UpdateCost();
        UpdateButton();
    }

    private void UpdateVipLevel()
    {
        int currLevel = Player.Instance.VipLevel;
        VipMark.SetVipMark(currLevel);
        // Stored experience is scaled down by 100 for display, so VipExp 2500 shows as 25.
        float currExp = Player.Instance.VipExp / 100f;
        if (currLevel == VipSystem.Instance.MaxVipLevel)
        {
            // At max level there is no next threshold, so the bar is shown full with only the
            // current experience.
            Exp.value = 1;
            ExpLabel.text = M2Util.OutputStringFormat(M2StrID.VIP_SHOP_EXP_CUR_MAX, currExp);
        }
        else
        {
            int nextLevel = Mathf.Min(currLevel + 1, VipSystem.Instance.MaxVipLevel);
            var nextLevelData = M2TableDB.VIP_SET.GetDataByLEVEL(nextLevel);
            // Example: REQUIRE_EXP 5000 gives maxExp 50, and with currExp 25 the bar fills to 0.5.
            float maxExp = (int)nextLevelData.REQUIRE_EXP / 100f;
            Exp.value = currExp / maxExp;
            ExpLabel.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_EXP_CUR_MAX_BOLD, currExp, maxExp);
        }
    }

    private void UpdateRequireMagicStone()
    {
        int currLevel = Player.Instance.VipLevel;
        // At max level the currency amount is hidden and a max-level message is shown instead.
        if (currLevel == VipSystem.Instance.MaxVipLevel)
        {
            RequireCurrencyPointRoot.SetActive(false);
            RequireCurrencyLabel.text = M2Util.OutputString(M2StrID.VIP_SHOP_LEVELUP_EXP_MAX, StringType.UI);
        }
        else
        {
            RequireCurrencyPointRoot.SetActive(true);
            RequireCurrencyLabel.text = M2Util.OutputStringFormat(M2StrID.VIP_SHOP_REQUIRE_LEVEL_UP_COST, TitleVipLevel);
            REquireCurrenyType.text = Player.Instance.GetCurrency();
            var requireLevelData = M2TableDB.VIP_SET.GetDataByLEVEL(TitleVipLevel);
            // Remaining cost is the browsed level's threshold minus current experience, scaled by
            // 100 and floored at 0. For example, (5000 - 2500) / 100 gives 25, and a level already
            // passed gives 0.
            float requireCurrencyPoint = Mathf.Max(0f, ((int)requireLevelData.REQUIRE_EXP - Player.Instance.VipExp) / 100f);
            // Shows group separators and up to two decimals, so 1234.5 prints as 1,234.5 and 25
            // prints as 25.
            RequireCurrencyPoint.text = string.Format("{0:#,0.##}", requireCurrencyPoint);
        }
    }

    private void UpdateTitle()
    {
        InfoTitle.text = M2Util.OutputStringFormat(M2StrID.VIP_SHOP_INFO_TITLE_LEVEL_FORMAT, TitleVipLevel);
    }

    private void UpdateInfoPageIndex()
    {
        InfoPageIndex.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_FOWARD_SLASH_PROGRESS, TitleVipLevel,
            VipSystem.Instance.MaxVipLevel);
    }

    private void UpdateInfoList(bool resetPosition)
    {
        // A reset call sorts the info content, and a non-reset call only resets its children.
        if (resetPosition)
        {
            InfoContent.SortAlphabetically();
        }
        else
        {
            InfoContent.ResetChild();
        }
    }

    private void UpdatePackageList(bool resetPosition)
    {
        for (int i = 0; i < PackageBundleDatas.Length; ++i)
        {
            var packageBundle = PackageBundleDatas[i];
            // Every slot is hidden first, so slots past the reward count, or with null rewards,
            // stay hidden. With 4 slots and 2 rewards, only slots 0 and 1 show.
            packageBundle.SafeSetActive(false);

            if (ShopItemDic.ContainsKey(TitleVipLevel))
            {
                var shopItemData = ShopItemDic[TitleVipLevel];
                if (i < shopItemData.RewardItem.Length)
                {
                    var rewardData = shopItemData.RewardItem[i];
                    if (rewardData != null)
                    {
                        packageBundle.SafeSetActive(true);
                        packageBundle.SetData(rewardData);
                    }
                }
            }
        }
    }

    private void UpdateCost()
    {
        if (!ShopItemDic.ContainsKey(TitleVipLevel))
        {
            // With no package at this level, both point widgets show zero currency.
            Value.SetValue(ItemCategory.CURRENCY, 0, false, false, false);
            Cost.SetValue(ItemCategory.CURRENCY, 0, false, false, false);
        }
        else
        {
            var saleData = ShopItemDic[TitleVipLevel];
            var itemData = M2TableDB.Item.GetDataByNAME(saleData.CostItem);
            // The shown currency kind comes from the cost item's CATEGORY field in the item table.
            var category = itemData.CATEGORY.ToEnumFast(ItemCategory.NONE);
            Value.SetValue(category, saleData.ShowCost, false, false, false);
            // Value shows ShowCost and Cost shows CostAmount; only Cost passes true as the first
            // flag.
            Cost.SetValue(category, saleData.CostAmount, true, false, false);
        }
    }

    private void UpdateButton()
    {
        // Prev is hidden at level 1 and Next at or above max level, so the buttons alone cannot
        // move TitleVipLevel outside 1..MaxVipLevel.
        if (TitleVipLevel == 1)
        {
            PrevListener.SafeSetActive(false);
        }
        else
        {
            PrevListener.SafeSetActive(true);
            GUIHelper.UpdateButtonEnable(PrevListener, true);
        }

        if (TitleVipLevel >= VipSystem.Instance.MaxVipLevel)
        {
            NextListener.SafeSetActive(false);
        }
        else
        {
            NextListener.SafeSetActive(true);
            GUIHelper.UpdateButtonEnable(NextListener, true);
        }

        if (!ShopItemDic.ContainsKey(TitleVipLevel))
        {
            GUIHelper.UpdateButtonEnable(BuyListener, false);
            BuyLabel.text = M2Util.OutputString(M2StrID.VIP_SHOP_CANNOT_PURCHASE, StringType.UI);
        }
        else
        {
            // A package bought up to its purchase limit disables Buy and is labeled as complete.
            bool buyComplete = Player.Instance.IsPurchaseCountMax(ShopItemDic[TitleVipLevel]);
            if (buyComplete)
            {
                GUIHelper.UpdateButtonEnable(BuyListener, false);
                BuyLabel.text = M2Util.OutputString(M2StrID.VIP_PACKAGE_BUY_COMPLETE, StringType.UI);
            }
            else
            {
                GUIHelper.UpdateButtonEnable(BuyListener, true);
                BuyLabel.text = M2Util.OutputString(M2StrID.COMMON_TEXT_BUY, StringType.UI);
            }
        }
    }

    private void OnClickClose(GameObject obj)
    {
        M2.UI.PopAdditivePage(UIPageKind.Page_Vip_Shop);
    }

    private void OnClickCharge(GameObject obj)
    {
        var pageData = new PageCashShop.PageData(ShopCategoryType.COIN);
        M2.UI.PushAdditivePage(UIPageKind.Page_CashShop, pageData);
    }

    private void OnClickPrev(GameObject obj)
    {
        // Changing the browsed level redraws with reset true, so the lists return to their
        // starting state for the new level.
        TitleVipLevel--;
        UpdateUI(true);
    }

    private void OnClickNext(GameObject obj)
    {
        TitleVipLevel++;
        UpdateUI(true);
    }

    private void OnClickBuy(GameObject obj)
    {
        // Returns early when no package exists for the browsed level; UpdateButton has already
        // disabled Buy in that case.
        if (!ShopItemDic.ContainsKey(TitleVipLevel))
        {
            return;
        }
        var saleCoinPackageData = ShopItemDic[TitleVipLevel];
        // The server answer arrives in HandlePacket.
        GShopHelper.TryBuySaleCoinPackage(saleCoinPackageData, HandlePacket);
    }

    private void UpdateVIPLevelAndExpAnsPacketHandler(PacketBase recvedPacket)
    {
        var ans = recvedPacket as GCUpdateVIPLevelAndExpAnsPacket;
        if (ans.IsLevelup)
        {
            // After a level-up the browsed level jumps to the next level after the new one,
            // clamped at max.
            TitleVipLevel = Player.Instance.VipLevel + 1;
        }
        UpdateUI(false);
    }

    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        var basePacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        // The answer bundles several result packets, and only the VIP package purchase result is
        // acted on; other ids pass through unhandled.
        for (int i = 0; i < basePacket.ResultList.Count; i++)
        {
            PacketBase packetBase = basePacket.ResultList[i];
            switch (packetBase.PacketId)
            {
                case (int)CGPacketId.GC_BuyVIPPackageAnsPacketId:
                    BuyVIPPackageAnsPacketHandler(packetBase);
                    break;
            }
        }
    }

    private void BuyVIPPackageAnsPacketHandler(PacketBase recvedPacket)
    {
        var ans = recvedPacket as GCBuyVIPPackageAnsPacket;
        if (ans.ErrorCode == ContentsErrorCode.NO_ERROR)
        {
            // On success the dictionary is rebuilt, so the purchase count and Buy state reflect
            // the new purchase.
            UpdateShopItemDic();
            UpdateUI(false);
        }
        else if (ans.ErrorCode == ContentsErrorCode.INVALID_PALYER_LEVEL)
        {
            // A level mismatch triggers a full table refresh and redraw through CheckSequence;
            // other error codes cause no change here.
            CheckSequence();
        }
    }
}
