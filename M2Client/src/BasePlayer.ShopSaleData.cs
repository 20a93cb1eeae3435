/*
 * Decides whether shop sale entries are shown and can be bought, records the purchase state the
 * server reports for each entry, and keeps mPackageFilterHash, a set of package ProductKeys that
 * the package lookups here treat as already handled. UpdateSaleData writes per-product records
 * into mPcData dictionaries keyed by ProductKey, picking the dictionary from the entry's ShopType
 * and function list. IsVisibleShopData and IsPurchaseableShopItem read those records back.
 * CheckPurchaseablePackageHash clears and refills the filter set, so it gives current results only
 * after sale updates have been applied. ContainCheckPackageHash and CheckReceivedPackageItem can
 * also remove keys from that set as a side effect.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet.CGPacket;
using UnityEngine;

public partial class BasePlayer
{
    /// <summary>
    /// Hands the entry to mPcData so the player data can set up its per-function state for it.
    /// </summary>
    public void PrepareSaleDataFunction(SaleDataBase data)
    {
        mPcData.PrepareSaleDataFunction(data);
    }

    /// <summary>
    /// Runs the category check first, so an entry from the wrong shop category is rejected before
    /// any of the date or function rules are evaluated.
    /// </summary>
    public bool IsCorrectShopData(ShopType type, SaleDataBase data)
    {
        if (!GShopHelper.IsCorrectCategoryShopData(type, data))
            return false;
        return IsVisibleShopData(data);
    }

    /// <summary>
    /// Returns false at the first rule that fails and true only if every rule present passes. Each
    /// rule is found with GetShopFunctionIndex, where -1 means the entry lacks that function and
    /// the rule is skipped. Most rules read only the first StrValue element.
    /// </summary>
    public bool IsVisibleShopData(SaleDataBase data)
    {
        var currentTime = TimeUtil.GetCurrentDateTime();
        // Both ends of the window are inclusive: a current time exactly equal to StartDate or
        // EndDate still passes.
        if (currentTime < data.StartDate || currentTime > data.EndDate)
            return false;

        // The entry appears only once the named stage has been cleared.
        var index = GetShopFunctionIndex(data, ShopFunctionType.STAGE_LIMIT_BEGIN_BUY_GOODS);
        if (index > -1)
        {
            var stage = data.Function[index].StrValue[0];
            if (!IsClearStage(stage))
                return false;
        }

        // This is the opposite of the rule above: the entry is hidden as soon as the named stage
        // is cleared.
        index = GetShopFunctionIndex(data, ShopFunctionType.STAGE_LIMIT_END_BUY_GOODS);
        if (index > -1)
        {
            var stage = data.Function[index].StrValue[0];
            if (IsClearStage(stage))
                return false;
        }

        index = GetShopFunctionIndex(data, ShopFunctionType.SHOW_FACTION_GOODS);
        if (index > -1)
        {
            var faction = data.Function[index].StrValue[0];
            // The faction text is parsed with Faction.NONE passed as the default, and the result
            // must equal the player's faction exactly.
            var showByFaction = M2EnumHelper.ToEnumFast<Faction>(faction, Faction.NONE);
            if (showByFaction != mPcData.Faction)
                return false;
        }

        index = GetShopFunctionIndex(data, ShopFunctionType.SOLDOUT_BY_ACCOUNT);
        if (index > -1)
        {
            // The remaining rules each pass the index of the function they found, so the helper
            // reads that function's own values.
            if (!CheckSoldoutByAccount(data, index))
                return false;
        }

        index = GetShopFunctionIndex(data, ShopFunctionType.BUY_ITEM_COUNT);
        if (index > -1)
        {
            if (!CheckBuyItemCountFunc(data, index))
                return false;
        }

        index = GetShopFunctionIndex(data, ShopFunctionType.SHOW_FIRST_PURCHASE);
        if (index > -1)
        {
            if (!CheckShowFirstPurchase(data, index))
                return false;
        }

        index = GetShopFunctionIndex(data, ShopFunctionType.PURCHASE_LIMIT_BUY_GOODS);
        if (index > -1)
        {
            if (!CheckPurchaseLimitBuyGoodsFunc(data, index))
                return false;
        }


        index = GetShopFunctionIndex(data, ShopFunctionType.VIP_LIMIT_PURCHASE);
        if (index > -1)
        {
            if (!CheckVIPLimitPurchase(data, index))
                return false;
        }

        index = GetShopFunctionIndex(data, ShopFunctionType.SHOW_COND_CHECK);
        if (index > -1)
        {
            if (!CheckShowCondCheckFunc(data, index))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Applies the state the server returned for one sale entry. The three mPcData Add calls run
    /// for every entry. Each function then writes to the dictionary for its shop type. Counts are
    /// absolute values that overwrite the stored ones rather than add to them. A function used on
    /// an unsupported shop type only logs an error naming the function and the sale Id.
    /// </summary>
    public void UpdateSaleData(SaleDataBase data, DateTime resetFreeTime, DateTime expirePurchaseTime,
        int purchaseCount, DateTime changeCostExpireTime, int changeCostPurchaseCount, int paymentCount,
        int buyCount = 0)
    {
        mPcData.AddPackageFuncBuyItemCountData(data);
        mPcData.AddPurchaseBuyItemCount(data);
        mPcData.AddPurchaseLimitBuyGoods(data);

        for (var i = 0; i < data.Function.Count; i++)
            switch (data.Function[i].Function)
            {
                case ShopFunctionType.ON_SALE_BY_TIME_FREE:
                    // Free-by-time offers are tracked only for the coin shop. The stored reset
                    // time is overwritten or added, and a local push is scheduled for that same
                    // time.
                    if (data.ShopType == ShopType.CoinShop)
                    {
                        if (mPcData.CoinFreeDic.ContainsKey(data.ProductKey))
                            mPcData.CoinFreeDic[data.ProductKey] = resetFreeTime;
                        else
                            mPcData.CoinFreeDic.Add(data.ProductKey, resetFreeTime);

                        SDKBinderManager.Instance.RegisterLocalPush(LocalPushType.FreeGacha, resetFreeTime);
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                case ShopFunctionType.SOLDOUT_BY_ACCOUNT:
                    // StrValue[0] holds the purchase-count type text. It is parsed only when a new
                    // record is created, so an existing record keeps the type it already has.
                    var func = data.Function[i].StrValue[0];
                    // Shop types other than the four handled here fall through without a record
                    // and without an error log.
                    if (data.ShopType == ShopType.CashShop)
                    {
                        SaleCashItemPurchase cashItem;
                        if (mPcData.CashPurchaseTypeDic.TryGetValue(data.ProductKey, out cashItem))
                        {
                            cashItem.PurchaseCount = purchaseCount;
                            // DateTime.MinValue means no new expiry, so the stored expiry is kept.
                            // A newly created record takes the value as given, even if it is
                            // MinValue.
                            if (expirePurchaseTime != DateTime.MinValue)
                                cashItem.ExpirePurchaseTime = expirePurchaseTime;
                            // Writing the record back under its key makes sure the dictionary
                            // holds the updated values whether the record type is copied on
                            // retrieval or shared.
                            mPcData.CashPurchaseTypeDic[data.ProductKey] = cashItem;
                        }
                        else
                        {
                            cashItem = new SaleCashItemPurchase();
                            cashItem.Id = data.Id;
                            cashItem.ExpirePurchaseTime = expirePurchaseTime;
                            cashItem.PurchaseCount = purchaseCount;
                            cashItem.PurchaseCountType = M2EnumHelper.ToEnumFast(func, ShopPurchaseCountType.NONE);
                            mPcData.CashPurchaseTypeDic.Add(data.ProductKey, cashItem);
                        }
                    }
                    else if (data.ShopType == ShopType.CoinShop)
                    {
                        SaleCashItemPurchase coinItem;
                        if (mPcData.CoinPurchaseTypeDic.TryGetValue(data.ProductKey, out coinItem))
                        {
                            coinItem.PurchaseCount = purchaseCount;
                            if (expirePurchaseTime != DateTime.MinValue)
                                coinItem.ExpirePurchaseTime = expirePurchaseTime;
                            mPcData.CoinPurchaseTypeDic[data.ProductKey] = coinItem;
                        }
                        else
                        {
                            coinItem = new SaleCashItemPurchase();
                            coinItem.Id = data.Id;
                            coinItem.ExpirePurchaseTime = expirePurchaseTime;
                            coinItem.PurchaseCount = purchaseCount;
                            coinItem.PurchaseCountType = M2EnumHelper.ToEnumFast(func, ShopPurchaseCountType.NONE);
                            mPcData.CoinPurchaseTypeDic.Add(data.ProductKey, coinItem);
                        }
                    }
                    else if (data.ShopType == ShopType.PackageShop)
                    {
                        SaleCashItemPurchase packageItem;
                        if (mPcData.PackagePurchaseTypeDic.TryGetValue(data.ProductKey, out packageItem))
                        {
                            packageItem.PurchaseCount = purchaseCount;
                            if (expirePurchaseTime != DateTime.MinValue)
                                packageItem.ExpirePurchaseTime = expirePurchaseTime;
                            mPcData.PackagePurchaseTypeDic[data.ProductKey] = packageItem;
                        }
                        else
                        {
                            packageItem = new SaleCashItemPurchase();
                            packageItem.Id = data.Id;
                            packageItem.ExpirePurchaseTime = expirePurchaseTime;
                            packageItem.PurchaseCount = purchaseCount;
                            packageItem.PurchaseCountType = M2EnumHelper.ToEnumFast(func, ShopPurchaseCountType.NONE);
                            mPcData.PackagePurchaseTypeDic.Add(data.ProductKey, packageItem);
                        }
                    }
                    else if (data.ShopType == ShopType.CoinPackageShop)
                    {
                        SaleCashItemPurchase packageItem;
                        if (mPcData.CoinPackagePurchaseTypeDic.TryGetValue(data.ProductKey, out packageItem))
                        {
                            packageItem.PurchaseCount = purchaseCount;
                            if (expirePurchaseTime != DateTime.MinValue)
                                packageItem.ExpirePurchaseTime = expirePurchaseTime;
                            mPcData.CoinPackagePurchaseTypeDic[data.ProductKey] = packageItem;
                        }
                        else
                        {
                            packageItem = new SaleCashItemPurchase();
                            packageItem.Id = data.Id;
                            packageItem.ExpirePurchaseTime = expirePurchaseTime;
                            packageItem.PurchaseCount = purchaseCount;
                            packageItem.PurchaseCountType = M2EnumHelper.ToEnumFast(func, ShopPurchaseCountType.NONE);
                            mPcData.CoinPackagePurchaseTypeDic.Add(data.ProductKey, packageItem);
                        }
                    }
                    break;

                // The count record's Type is set only when the record is created. Package-shop
                // PURCHASE_COUNT and VIP_PURCHASE_COUNT use the same PackagePaymentCountDic, so
                // whichever of these functions first creates the key decides the Type, and later
                // ones only overwrite Count.
                case ShopFunctionType.PACKAGE_ITEM_COND_CHECK:
                    if (data.ShopType == ShopType.PackageShop)
                    {
                        PaymentCountItem paymentCountItem = null;
                        if (mPcData.PackagePaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
                        {
                            // The variable starts as null, so the record is a reference type, and
                            // changing the fetched object updates the stored entry with no
                            // write-back.
                            paymentCountItem.Count = paymentCount;
                        }
                        else
                        {
                            paymentCountItem = new PaymentCountItem();
                            paymentCountItem.Id = data.Id;
                            paymentCountItem.Count = paymentCount;
                            paymentCountItem.Type = PaymentCountType.DATE_LIMIT;
                            mPcData.PackagePaymentCountDic.Add(data.ProductKey, paymentCountItem);
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                case ShopFunctionType.FIRST_PAYMENT:
                    if (data.ShopType == ShopType.CashShop)
                    {
                        // Adds a placeholder with Id -1 only when none exists, and never replaces
                        // an existing first-payment record.
                        if (!mPcData.CashFirstPaymentDic.ContainsKey(data.ProductKey))
                            mPcData.CashFirstPaymentDic.Add(data.ProductKey,
                                new FirstPaymentPurchase {Id = -1});
                    }
                    else if (data.ShopType == ShopType.CoinShop)
                    {
                        if (!mPcData.CoinFirstPaymentDic.ContainsKey(data.ProductKey))
                            mPcData.CoinFirstPaymentDic.Add(data.ProductKey,
                                new FirstPaymentPurchase {Id = -1});
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                // Every supported shop type has its own count dictionary, and a new record is
                // marked TIME_LIMIT.
                case ShopFunctionType.PURCHASE_COUNT:
                    if (data.ShopType == ShopType.PackageShop)
                    {
                        PaymentCountItem paymentCountItem = null;
                        if (mPcData.PackagePaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
                        {
                            paymentCountItem.Count = paymentCount;
                        }
                        else
                        {
                            paymentCountItem = new PaymentCountItem();
                            paymentCountItem.Id = data.Id;
                            paymentCountItem.Count = paymentCount;
                            paymentCountItem.Type = PaymentCountType.TIME_LIMIT;
                            mPcData.PackagePaymentCountDic.Add(data.ProductKey, paymentCountItem);
                        }
                    }
                    else if (data.ShopType == ShopType.CoinPackageShop)
                    {
                        PaymentCountItem paymentCountItem = null;
                        if (mPcData.CoinPackagePaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
                        {
                            paymentCountItem.Count = paymentCount;
                        }
                        else
                        {
                            paymentCountItem = new PaymentCountItem();
                            paymentCountItem.Id = data.Id;
                            paymentCountItem.Count = paymentCount;
                            paymentCountItem.Type = PaymentCountType.TIME_LIMIT;
                            mPcData.CoinPackagePaymentCountDic.Add(data.ProductKey, paymentCountItem);
                        }
                    }
                    else if (data.ShopType == ShopType.CashShop)
                    {
                        PaymentCountItem paymentCountItem = null;
                        if (mPcData.CashPaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
                        {
                            paymentCountItem.Count = paymentCount;
                        }
                        else
                        {
                            paymentCountItem = new PaymentCountItem();
                            paymentCountItem.Id = data.Id;
                            paymentCountItem.Count = paymentCount;
                            paymentCountItem.Type = PaymentCountType.TIME_LIMIT;
                            mPcData.CashPaymentCountDic.Add(data.ProductKey, paymentCountItem);
                        }
                    }
                    else if (data.ShopType == ShopType.CoinShop)
                    {
                        PaymentCountItem paymentCountItem = null;
                        if (mPcData.CoinPaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
                        {
                            paymentCountItem.Count = paymentCount;
                        }
                        else
                        {
                            paymentCountItem = new PaymentCountItem();
                            paymentCountItem.Id = data.Id;
                            paymentCountItem.Count = paymentCount;
                            paymentCountItem.Type = PaymentCountType.TIME_LIMIT;
                            mPcData.CoinPaymentCountDic.Add(data.ProductKey, paymentCountItem);
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                // Works like PURCHASE_COUNT with records marked VIP_PURCHASE, but there is no
                // coin-shop branch, so a coin-shop entry reaches the error log.
                case ShopFunctionType.VIP_PURCHASE_COUNT:
                    if (data.ShopType == ShopType.PackageShop)
                    {
                        PaymentCountItem paymentCountItem = null;
                        if (mPcData.PackagePaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
                        {
                            paymentCountItem.Count = paymentCount;
                        }
                        else
                        {
                            paymentCountItem = new PaymentCountItem();
                            paymentCountItem.Id = data.Id;
                            paymentCountItem.Count = paymentCount;
                            paymentCountItem.Type = PaymentCountType.VIP_PURCHASE;
                            mPcData.PackagePaymentCountDic.Add(data.ProductKey, paymentCountItem);
                        }
                    }
                    else if (data.ShopType == ShopType.CoinPackageShop)
                    {
                        PaymentCountItem paymentCountItem = null;
                        if (mPcData.CoinPackagePaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
                        {
                            paymentCountItem.Count = paymentCount;
                        }
                        else
                        {
                            paymentCountItem = new PaymentCountItem();
                            paymentCountItem.Id = data.Id;
                            paymentCountItem.Count = paymentCount;
                            paymentCountItem.Type = PaymentCountType.VIP_PURCHASE;
                            mPcData.CoinPackagePaymentCountDic.Add(data.ProductKey, paymentCountItem);
                        }
                    }
                    else if (data.ShopType == ShopType.CashShop)
                    {
                        PaymentCountItem paymentCountItem = null;
                        if (mPcData.CashPaymentCountDic.TryGetValue(data.ProductKey, out paymentCountItem))
                        {
                            paymentCountItem.Count = paymentCount;
                        }
                        else
                        {
                            paymentCountItem = new PaymentCountItem();
                            paymentCountItem.Id = data.Id;
                            paymentCountItem.Count = paymentCount;
                            paymentCountItem.Type = PaymentCountType.VIP_PURCHASE;
                            mPcData.CashPaymentCountDic.Add(data.ProductKey, paymentCountItem);
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                case ShopFunctionType.CHECK_LEVEL_REWARD:
                    if (data.ShopType == ShopType.PackageShop)
                    {
                        // The step record is created once and never rebuilt here. After that, only
                        // UpdatePackageCheckLevel changes its flags.
                        if (!mPcData.PackageCheckLevelDic.ContainsKey(data.ProductKey))
                        {
                            var checkLevel = new PackageCheckData();
                            checkLevel.Id = data.Id;
                            checkLevel.AcquireStep = new List<bool>();
                            checkLevel.Type = PackageCondRewardType.PLAYER_LEVEL;
                            // Adds one unreceived flag for each StrValue element that is not null,
                            // empty or zero. For example, StrValue {"10","20","0",""} gives
                            // AcquireStep [false, false].
                            for (var j = 0; j < data.Function[i].StrValue.Length; j++)
                            {
                                var checkCondValue = data.Function[i].StrValue[j];
                                if (StringExt.IsNullOrEmtpyOrZero(checkCondValue))
                                    continue;
                                checkLevel.AcquireStep.Add(false);
                            }
                            mPcData.PackageCheckLevelDic.Add(data.ProductKey, checkLevel);
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                case ShopFunctionType.CHECK_TOWN_LEVEL_REWARD:
                    if (data.ShopType == ShopType.PackageShop)
                    {
                        // This shares PackageCheckLevelDic with CHECK_LEVEL_REWARD. If an entry
                        // has both functions, the one listed first creates the record and sets its
                        // Type, and the other is skipped by the ContainsKey test.
                        if (!mPcData.PackageCheckLevelDic.ContainsKey(data.ProductKey))
                        {
                            var checkLevel = new PackageCheckData();
                            checkLevel.Id = data.Id;
                            checkLevel.AcquireStep = new List<bool>();
                            checkLevel.Type = PackageCondRewardType.TOWN_LEVEL;
                            for (var j = 0; j < data.Function[i].StrValue.Length; j++)
                            {
                                var checkCondValue = data.Function[i].StrValue[j];
                                if (StringExt.IsNullOrEmtpyOrZero(checkCondValue))
                                    continue;
                                checkLevel.AcquireStep.Add(false);
                            }
                            mPcData.PackageCheckLevelDic.Add(data.ProductKey, checkLevel);
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                // Follows the same overwrite-or-create pattern as SOLDOUT_BY_ACCOUNT, with
                // MinValue again meaning that the stored expiry is kept.
                case ShopFunctionType.COST_CHANGE_BY_PURCHASECOUNT:
                    if (data.ShopType == ShopType.CoinShop)
                    {
                        ChangeCostPurchase changeCost = null;
                        if (mPcData.CoinChangeCostDic.TryGetValue(data.ProductKey, out changeCost))
                        {
                            changeCost.PurchaseCount = changeCostPurchaseCount;
                            if (changeCostExpireTime != DateTime.MinValue)
                                changeCost.ExpireUtcTime = changeCostExpireTime;
                            mPcData.CoinChangeCostDic[data.ProductKey] = changeCost;
                        }
                        else
                        {
                            changeCost = new ChangeCostPurchase();
                            changeCost.Id = data.Id;
                            changeCost.ExpireUtcTime = changeCostExpireTime;
                            changeCost.PurchaseCount = changeCostPurchaseCount;
                            mPcData.CoinChangeCostDic.Add(data.ProductKey, changeCost);
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                case ShopFunctionType.NEWBIE_PACKAGE_OPEN:
                    if (data.ShopType == ShopType.PackageShop)
                    {
                        // A new record starts with its remaining count taken from Value[0] and
                        // both times at DateTime.MinValue.
                        if (!mPcData.PackageProvideCountDic.ContainsKey(data.ProductKey))
                        {
                            var activeCount = new ProvideCount();
                            activeCount.Id = data.Id;
                            activeCount.BeginUtcTime = DateTime.MinValue;
                            activeCount.LastUtcTime = DateTime.MinValue;

                            activeCount.RemainCount = data.Function[i].Value[0];
                            mPcData.PackageProvideCountDic.Add(data.ProductKey, activeCount);
                        }
                        else
                        {
                            var activeCount = mPcData.PackageProvideCountDic[data.ProductKey];
                            // An existing record is refilled from Value[0] only when its remaining
                            // count has reached zero or below, and a positive remainder is left as
                            // it is.
                            if (activeCount.RemainCount <= 0)
                                activeCount.RemainCount = data.Function[i].Value[0];
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                            data.Id);
                    }
                    break;

                // These functions are not expected in a purchase update, so they always log an
                // error and change nothing.
                case ShopFunctionType.SOLDOUT_BY_TIME:
                case ShopFunctionType.COST_CHANGE_BY_TIME:
                case ShopFunctionType.SHOW_BY_TIME:
                case ShopFunctionType.SHOW_COND_CHECK:
                    Debug.LogErrorFormat("{0} 상점 기능 사용이 잘못 되었습니다. Id : {1}", data.Function[i].Function,
                        data.Id);
                    break;
            }

        // The currency consumption report runs once per call after all functions are processed,
        // with buyCount defaulting to 0.
        SDKBinderManager.Instance.CurrentBinder.GameCurrencyConsumption(data, buyCount);
    }

    /// <summary>
    /// Step is 1-based: Step 1 sets AcquireStep[0]. The dictionary indexer and the list index need
    /// an existing record and a Step from 1 to the step count. Otherwise they throw
    /// KeyNotFoundException or ArgumentOutOfRangeException. The key is then added to the filter
    /// set.
    /// </summary>
    public void UpdatePackageCheckLevel(GCPackageItemCondRewardAnsPacket packet)
    {
        mPcData.PackageCheckLevelDic[packet.ProductKey].AcquireStep[packet.Step - 1] = true;
        mPackageFilterHash.Add(packet.ProductKey);
    }

    /// <summary>
    /// Runs the common checks first, then checks by shop type. The purchase-limit check rejects an
    /// item unless it is an AP recovery item. An AP recovery item at its limit goes on to the
    /// remaining checks. With showDialog set, failures in the limit and level-window checks show a
    /// dialog, and the other failures return false without one.
    /// </summary>
    public bool IsPurchaseableShopItem(SaleDataBase data, bool showDialog = false)
    {
        if (IsPurchaseCountMax(data))
        {
            var isShowDialog = true;
            // AP recovery items skip the limit rejection and the error dialog.
            if (GShopHelper.IsApRecoveryShopItem(data))
                isShowDialog = false;

            if (showDialog)
                if (isShowDialog)
                    NotifyMgr.Instance.AddSystemErrorDialog(ContentsErrorCode.OUT_OF_RANGE_ACCOUNT, false);

            if (isShowDialog)
                return false;
        }

        // The VIP level comes from Player.Instance rather than from this object.
        if (data.VipLevelLimit > Player.Instance.VipLevel)
            return false;

        if (data.ShopType == ShopType.CashShop || data.ShopType == ShopType.CoinShop)
        {
            var saleItemId = 0;
            if (data.ShopType == ShopType.CashShop)
            {
                // The as cast relies on cash-shop entries being SaleCashData. Any other runtime
                // type gives null, and reading RewardId then throws.
                var saleCashData = data as SaleCashData;
                saleItemId = saleCashData.RewardId;
                // A cube reward is blocked unless the inventory has room to summon one cube.
                if (GItemHelper.IsCubeItem(saleItemId) &&
                    !GItemHelper.IsEnoughInventoryForSummonCube(saleItemId, 1, true))
                    return false;
            }
            else if (data.ShopType == ShopType.CoinShop)
            {
                var saleCoinData = data as SaleCoinData;
                saleItemId = saleCoinData.RewardId;
                if (GItemHelper.IsCubeItem(saleItemId) &&
                    !GItemHelper.IsEnoughInventoryForSummonCube(saleItemId, 1, true))
                    return false;
            }

            // Function kinds not listed in this switch do not affect the result.
            for (var i = 0; i < data.Function.Count; i++)
            {
                var t = data.Function[i].Function;
                switch (t)
                {
                    case ShopFunctionType.GUILD_RANKING:
                        var topRank = data.Function[i].Value[0];
                        // A rank of 0 counts as having no ranking. The previous guild war rank
                        // must be at or above the required place, so with topRank 3, rank 2 passes
                        // and rank 5 fails.
                        if (GuildWarBeforeRank == 0 || GuildWarBeforeRank > topRank)
                            return false;
                        break;

                    case ShopFunctionType.GUILD_LEVEL:
                        var guildValue = data.Function[i].Value[0];
                        // A guild level of 0 always fails. Otherwise the level must be at least
                        // Value[0].
                        if (GuildLevel == 0 || GuildLevel < guildValue)
                            return false;
                        break;

                    case ShopFunctionType.PC_LEVEL:
                        var levelValue = data.Function[i].Value[0];
                        // Uses the highest level among the player's classes.
                        if (GetHighestPcClassLevel() < levelValue)
                            return false;
                        break;

                    case ShopFunctionType.OVER_BUY_PC_LEVEL:
                        var value1 = data.Function[i].Value[0];
                        var value2 = data.Function[i].SubValue[0];
                        var highestLevel = GetHighestPcClassLevel();
                        // The allowed window is Value[0] to SubValue[0], inclusive. With 30 and
                        // 50, a highest level of 51 fails and the dialog shows 50 as the limit.
                        if (highestLevel < value1 || highestLevel > value2)
                        {
                            if (showDialog)
                                SystemDialogData
                                    .Create(
                                        M2Util.OutputStringFormat(M2StrID.SHOP_POPUP_OVER_PC_LEVEL_BUY_LIMIT, value2),
                                        DialogButtonType.ONE_BUTTON).Show(false);
                            return false;
                        }
                        break;

                    default:
                        break;
                }
            }

            return true;
        }
        else if (data.ShopType == ShopType.PackageShop)
        {
            // For package-shop entries, only the level-window function is checked in this loop.
            for (var i = 0; i < data.Function.Count; i++)
            {
                var t = data.Function[i].Function;
                switch (t)
                {
                    case ShopFunctionType.OVER_BUY_PC_LEVEL:
                        var value1 = data.Function[i].Value[0];
                        var value2 = data.Function[i].SubValue[0];
                        var highestLevel = GetHighestPcClassLevel();
                        if (highestLevel < value1 || highestLevel > value2)
                        {
                            if (showDialog)
                                SystemDialogData
                                    .Create(
                                        M2Util.OutputStringFormat(M2StrID.SHOP_POPUP_OVER_PC_LEVEL_BUY_LIMIT, value2),
                                        DialogButtonType.ONE_BUTTON).Show(false);
                            return false;
                        }
                        break;

                    default:
                        break;
                }
            }

            // Any level-reward step record means the package has already been bought, so it cannot
            // be bought again.
            if (mPcData.PackageCheckLevelDic.ContainsKey(data.ProductKey))
                return false;


            // A package with a provide-count record is purchasable only when its remaining count
            // is zero or below. A positive remainder blocks the purchase.
            if (mPcData.PackageProvideCountDic.ContainsKey(data.ProductKey))
            {
                var activeCount = mPcData.PackageProvideCountDic[data.ProductKey];
                if (activeCount.RemainCount <= 0)
                    return true;

                return false;
            }

            return true;
        }
        else if (data.ShopType == ShopType.CoinPackageShop)
        {
            // Coin package entries pass once the common limit and VIP checks have passed.
            return true;
        }

        // Any other shop type is not purchasable.
        return false;
    }

    /// <summary>
    /// Returns true at the first package or coin package entry that is valid for its shop and not
    /// held in the filter set, and false only when none qualify. VIP coin packages are skipped.
    /// </summary>
    public bool IsAllPurchaseablePackageShopItem()
    {
        foreach (var package in TableDataMgr.Instance.SalePackageTable)
        {
            var data = package.Value;
            // This checks the filter set before validity, so CheckReceivedPackageItem may run
            // first and remove the key from the set.
            if (ContainCheckPackageHash(data))
                continue;

            if (!IsCorrectShopData(ShopType.PackageShop, data))
                continue;

            return true;
        }

        foreach (var package in TableDataMgr.Instance.SaleCoinPackageTable)
        {
            var data = package.Value;
            if (ContainCheckPackageHash(data))
                continue;

            if (!IsCorrectShopData(ShopType.CoinPackageShop, data))
                continue;

            if (GShopHelper.IsVipShopData(data))
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Counts a package as handled if it has a payment count record, can still have rewards
    /// claimed, or has had all rewards received.
    /// </summary>
    private bool IsPurchasedPackageShopItem(SalePackageData data)
    {
        var alreadyPurchased = mPcData.PackagePaymentCountDic.ContainsKey(data.ProductKey);
        if (alreadyPurchased)
            return true;

        var isReceiveable = IsReceiveablePackageItem(data);
        if (isReceiveable)
            return true;

        var receivedAll = IsAllReceivedPackageItem(data);
        if (receivedAll)
            return true;

        return false;
    }

    /// <summary>
    /// Works like IsAllPurchaseablePackageShopItem but only for entries in one UI category, and
    /// validity is checked before the filter set.
    /// </summary>
    public bool IsPurchaseablePackageShopType(ShopCategoryType type)
    {
        foreach (var package in TableDataMgr.Instance.SalePackageTable)
        {
            var data = package.Value;
            if (data.UICategory != type)
                continue;

            if (!IsCorrectShopData(ShopType.PackageShop, data))
                continue;

            if (ContainCheckPackageHash(data))
                continue;

            return true;
        }

        foreach (var package in TableDataMgr.Instance.SaleCoinPackageTable)
        {
            var data = package.Value;
            if (data.UICategory != type)
                continue;

            if (!IsCorrectShopData(ShopType.CoinPackageShop, data))
                continue;

            if (GShopHelper.IsVipShopData(data))
                continue;

            if (ContainCheckPackageHash(data))
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Rebuilds the filter set from scratch. A package entry is added when it is valid, already
    /// bought or claimed, and has no reachable unclaimed step. A non-VIP coin package is added when
    /// PackagePaymentCountDic holds its key.
    /// </summary>
    public void CheckPurchaseablePackageHash()
    {
        mPackageFilterHash.Clear();

        foreach (var package in TableDataMgr.Instance.SalePackageTable)
        {
            var data = package.Value;
            if (!IsCorrectShopData(ShopType.PackageShop, data))
                continue;

            if (!IsPurchasedPackageShopItem(data))
                continue;

            // A true result here means a reachable step is unclaimed, and the key is left out so
            // the package still counts as pending.
            if (CheckReceivedPackageItem(data))
                continue;


            mPackageFilterHash.Add(data.ProductKey);
        }

        foreach (var package in TableDataMgr.Instance.SaleCoinPackageTable)
        {
            var data = package.Value;
            if (!IsCorrectShopData(ShopType.CoinPackageShop, data))
                continue;

            if (GShopHelper.IsVipShopData(data))
                continue;

            if (mPcData.PackagePaymentCountDic.ContainsKey(data.ProductKey))
                mPackageFilterHash.Add(data.ProductKey);
        }
    }

    /// <summary>
    /// The &amp;&amp; binds before ||, so the test reads: in the set AND ((neither level-reward
    /// function present) OR no unclaimed reachable step). CheckReceivedPackageItem runs only when
    /// the key is in the set and a level-reward function exists. If it finds an unclaimed step, it
    /// removes the key and this returns false.
    /// </summary>
    public bool ContainCheckPackageHash(SalePackageDataBase data)
    {
        return mPackageFilterHash.Contains(data.ProductKey)
               && (!HasShopFunction(data, ShopFunctionType.CHECK_LEVEL_REWARD) &&
                   !HasShopFunction(data, ShopFunctionType.CHECK_TOWN_LEVEL_REWARD)
                   || !CheckReceivedPackageItem(data));
    }

    /// <summary>
    /// Adds the key directly, with no validity or reward check.
    /// </summary>
    public void PushCheckPurchasedPackageHash(int productKey)
    {
        mPackageFilterHash.Add(productKey);
    }

    /// <summary>
    /// Returns true and removes the key from the filter set when the package has a reachable step
    /// the player has not received. The player-level steps are checked before the town-level steps.
    /// StrValue marks which steps exist, and SubValue[j] gives the level that unlocks step j.
    /// </summary>
    public bool CheckReceivedPackageItem(SalePackageDataBase data)
    {
        if (HasShopFunction(data, ShopFunctionType.CHECK_LEVEL_REWARD))
        {
            var index = GetShopFunctionIndex(data, ShopFunctionType.CHECK_LEVEL_REWARD);
            var function = data.Function[index];
            for (var j = 0; j < function.StrValue.Length; j++)
            {
                var checkCondValue = function.StrValue[j];
                // Empty or zero entries are not steps, matching how UpdateSaleData builds the flag
                // list.
                if (StringExt.IsNullOrEmtpyOrZero(checkCondValue))
                    continue;

                // A step above the current level is not reachable yet. With SubValue {10, 20} and
                // a highest class level of 15, only step 0 is considered.
                if (function.SubValue[j] > GetHighestPcClassLevel())
                    continue;

                // Without a step record the package has not been bought, so no step counts as
                // unclaimed. The raw StrValue index j is passed as the step index.
                if (mPcData.PackageCheckLevelDic.ContainsKey(data.ProductKey) &&
                    !IsReceivedPackageStep(data.ProductKey, j))
                {
                    mPackageFilterHash.Remove(data.ProductKey);
                    return true;
                }
            }
        }

        if (HasShopFunction(data, ShopFunctionType.CHECK_TOWN_LEVEL_REWARD))
        {
            var index = GetShopFunctionIndex(data, ShopFunctionType.CHECK_TOWN_LEVEL_REWARD);
            var function = data.Function[index];
            for (var j = 0; j < function.StrValue.Length; j++)
            {
                var checkCondValue = function.StrValue[j];
                if (StringExt.IsNullOrEmtpyOrZero(checkCondValue))
                    continue;

                // Town-level steps are compared against TownLevel cast to int.
                if (function.SubValue[j] > (int) TownLevel)
                    continue;

                if (mPcData.PackageCheckLevelDic.ContainsKey(data.ProductKey) &&
                    !IsReceivedPackageStep(data.ProductKey, j))
                {
                    mPackageFilterHash.Remove(data.ProductKey);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Adds keys for one UI category without clearing the set first. Unlike
    /// CheckPurchaseablePackageHash, it does not require the package to be bought. Package entries
    /// with an unclaimed reachable step are still left out.
    /// </summary>
    public void PushCheckPurchaseablePackageListHash(ShopCategoryType type)
    {
        foreach (var package in TableDataMgr.Instance.SalePackageTable)
        {
            var data = package.Value;
            if (data.UICategory != type)
                continue;

            if (!IsCorrectShopData(ShopType.PackageShop, data))
                continue;

            if (CheckReceivedPackageItem(data))
                continue;

            mPackageFilterHash.Add(data.ProductKey);
        }

        foreach (var package in TableDataMgr.Instance.SaleCoinPackageTable)
        {
            var data = package.Value;
            if (data.UICategory != type)
                continue;

            if (!IsCorrectShopData(ShopType.CoinPackageShop, data))
                continue;

            if (GShopHelper.IsVipShopData(data))
                continue;

            mPackageFilterHash.Add(data.ProductKey);
        }
    }

    /// <summary>
    /// A package that can still be bought has nothing to receive. For level-reward packages, the
    /// result is true if any step flag is still false. It is also true when the record is missing
    /// or has no step list. Packages without level-reward functions return false here.
    /// </summary>
    public bool IsReceiveablePackageItem(SalePackageData data)
    {
        if (IsPurchaseableShopItem(data))
            return false;

        if (HasShopFunction(data, ShopFunctionType.CHECK_LEVEL_REWARD) ||
            HasShopFunction(data, ShopFunctionType.CHECK_TOWN_LEVEL_REWARD))
        {
            if (mPcData.PackageCheckLevelDic.ContainsKey(data.ProductKey))
            {
                var checkData = mPcData.PackageCheckLevelDic[data.ProductKey];
                if (checkData.AcquireStep != null)
                    return checkData.AcquireStep.Exists(x => !x);
            }

            return true;
        }

        return false;
    }
}
