/*
 * Applies server answers and notifications about quests, shops, building searches, billing and
 * skills to the client. Each public handler casts the incoming PacketBase to its concrete packet
 * type. It then writes the result into the shared Player.Instance state, TableDataMgr info
 * sequences or the current SDK binder, or queues a dialog through NotifyMgr. Most answers branch
 * on ErrorCode: SUCCESS updates state and any other code shows a system error. Billing runs in two
 * steps: a successful cash-count check passes an order number to the binder's TryBilling, and a
 * later billing answer goes through CashItemPacketHandler, which skips orders the binder already
 * reports as succeeded.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using M2Share.Packet.CBPacket;
using M2Share.Packet.CLPacket;
using M2Share.Packet.CFPacket;
using M2Share.Packet;
using M2Client;
using UnityEngine;
using PcClassData = M2Client.PcClassData;
using QuestData = SytaVia.QuestData;



public partial class SessionOwner : MonoBehaviour
{
	
	#region PacketHandler
 /// <summary>
 /// Only the failure path does anything here; a successful start changes no client state in this
 /// handler.
 /// </summary>
 public void StartScenarioQuestAnsPacketHandler(PacketBase recvedPacket)
 {
     GCStartScenarioQuestAnsPacket packet = recvedPacket as GCStartScenarioQuestAnsPacket;

     if(packet.ErrorCode != ContentsErrorCode.SUCCESS)
     {
         NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
     }
 }

    public void ClearedScenarioStageListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCClearedScenarioStageListAnsPacket packet = recvedPacket as GCClearedScenarioStageListAnsPacket;

        // The whole cleared-stage list goes to the player in one call, so the player gets the
        // server's full list rather than a single new entry.
        Player.Instance.SetQuestMissionComplete(packet.ClearedScenarioStageList);
    }

    /// <summary>
    /// Like the start answer, success is silent and only a failing error code produces a dialog.
    /// </summary>
    public void CompleteScenarioQuestAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCompleteScenarioQuestAnsPacket packet = recvedPacket as GCCompleteScenarioQuestAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }

    public void AchievementObjectiveCountAnsPacketHandler(PacketBase recvedPacket)
    {
        GCAchievementObjectiveCountAnsPacket packet = recvedPacket as GCAchievementObjectiveCountAnsPacket;

        // Every key in Results is visited, but only the monster-defeat key is acted on; other
        // objective types pass through the switch untouched.
        Dictionary<QuestObjectiveType, int>.Enumerator resultsData = packet.Results.GetEnumerator();
        while(resultsData.MoveNext())
        {
            switch(resultsData.Current.Key)
            {
                // 몬스터 처치
                case QuestObjectiveType.STAGE_MONSTER_DEFEAT_COUNT:
                    {
                        // The value is read by indexing Results with the key, which gives the same
                        // number as Current.Value. For example, Results
                        // {STAGE_MONSTER_DEFEAT_COUNT: 12} leads to SetStageDefeatCount(12).
                        Player.Instance.SetStageDefeatCount(packet.Results[QuestObjectiveType.STAGE_MONSTER_DEFEAT_COUNT]);
                    }
                    break;
            }
        }
    }

    public void FactionQuestRewardRecvNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCFactionQuestRewardRecvNotifyPacket packet = recvedPacket as GCFactionQuestRewardRecvNotifyPacket;

        // A null list leaves the player's earlier reward-received list as it was, rather than
        // emptying it.
        if(packet.RewardRecvList != null)
        {
            // Clearing before adding makes the packet's list replace the stored one instead of
            // being appended to it.
            Player.Instance.ClearOutpostQuestRewardRecvList();
            Player.Instance.AddOutpostQuestRewardRecv(packet.RewardRecvList);
        }
    }

    public void ResetOutPostQuestAnsPacketHandler(PacketBase recvedPacket)
    {
        GCResetOutPostQuestAnsPacket packet = recvedPacket as GCResetOutPostQuestAnsPacket;

        // On success, the order matters: the old outpost quests are reset, one reset use is
        // consumed, and only then is the new outpost list from the packet stored.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.ResetoutpostQuest();
            Player.Instance.UseResetOutpostQuest();
            Player.Instance.SetDailyQuestDic(QuestType.OUTPOST, packet.OutpostQuestList);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }

    public void RequestBingoQuestListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRequestBingoQuestListAnsPacket packet = recvedPacket as GCRequestBingoQuestListAnsPacket;

        // A failing bingo list answer is dropped without a dialog, and the stored bingo list is
        // kept.
        if(packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.SetDailyQuestDic(QuestType.BINGO, packet.BingoQuestList);
        }
    }

    public void SendEventQuestDataAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSendEventQuestDataAnsPacket packet = recvedPacket as GCSendEventQuestDataAnsPacket;

        // The packet's event quest map is passed straight to the player.
        Player.Instance.SetQuestEventDic(packet.EventQuestMap);
    }

    public void ResetQuestAccumulateIdNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCResetQuestAccumulateIdNotifyPacket packet = recvedPacket as GCResetQuestAccumulateIdNotifyPacket;

        // The packet's list of reset accumulate ids is handed to the player in one call.
        Player.Instance.UpdateResetAccumulateData(packet.ResetQuestAccumulateIdList);
    }

    public void NotifyDeleteQuestNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCNotifyDeleteQuestNotifyPacket packet = recvedPacket as GCNotifyDeleteQuestNotifyPacket;

        List<QuestData> questDataList = packet.QuestList;
        // A missing list ends the handler; an empty list simply runs the loop zero times.
        if (questDataList == null)
            return;

        for (int i = 0; i < questDataList.Count; i++)
        {
            QuestData questData = questDataList[i];
            // Each quest in the packet is removed from the player by its Id through
            // Delete7DayQuest.
            Player.Instance.Delete7DayQuest(questData.Id);
        }
    }
	
	public void BuyRandomShopItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyRandomShopItemAnsPacket packet = recvedPacket as GCBuyRandomShopItemAnsPacket;

        if (packet.errorCode == ContentsErrorCode.SUCCESS)
        {
            // The bought item is found by matching the packet Id against the player's random goods
            // list; FindIndex returns -1 when no entry matches.
            int index = Player.Instance.RandomGoodsList.FindIndex((x) => x.Id == packet.Id);
            // With no match, the purchase still counts as a success, but nothing is marked sold
            // and nothing is reported to the SDK.
            if (index > -1)
            {
                RandomGoods goodsData = Player.Instance.RandomGoodsList[index];
                // The shared RandomGoods entry is changed in place, so anything reading
                // RandomGoodsList sees it as sold out.
                goodsData.Reward.SoldOut = true;

                string rewardName = GShopHelper.GetRewardNameByRewardObject(goodsData.Reward);
                // The spend is reported to the current SDK binder as the reward's display name,
                // the reward count, the cost item name and the reward price.
                SDKBinderManager.Instance.CurrentBinder.GameCurrencyConsumption(
                    rewardName,
                    goodsData.RewardCount,
                    goodsData.CostItemName,
                    goodsData.Reward.Price);
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.errorCode, false);
        }
    }

    public void RandomShopItemListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCRandomShopItemListAnsPacket packet = recvedPacket as GCRandomShopItemListAnsPacket;

        if (packet.errorCode == ContentsErrorCode.SUCCESS)
        {
            // The whole packet is passed to the player, which takes the shop list from it.
            Player.Instance.SetRandomShopData(packet);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.errorCode, false);
        }
    }
	
	public void StartSearchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCStartSearchAnsPacket packet = recvedPacket as GCStartSearchAnsPacket;

        // When CheckErrorCodeBuildingRestore returns true, the handler stops before both the
        // success and error branches. The same guard opens each building-search handler below.
        if (CheckErrorCodeBuildingRestore(packet.ErrorCode))
            return;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            string description = string.Empty;
            // The building category picks the start message. Shop, inn and probe each have their
            // own string.
            switch (packet.BuildingData.Category)
            {
                case BuildingCategory.SHOP:
                    description = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_START_DESC_SHOP, StringType.UI, true);
                    break;

                case BuildingCategory.INN:
                    description = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_START_DESC_INN, StringType.UI, true);
                    break;

                case BuildingCategory.PROBE:
                    description = M2Util.OutputString(M2StrID.TOWNMAP_SEARCH_START_DESC_PROBE, StringType.UI, true);
                    break;

                // Any other category returns at once: no message is shown and Player.StartSearch
                // is not called.
                default:
                    return;                    
            }            

            // The message is queued as a realtime-priority system message before the player's
            // search state changes.
            SystemMessageData systemMessage = new SystemMessageData(description, NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
            NotifyMgr.Instance.AddNotifyData(systemMessage);

            Player.Instance.StartSearch(packet);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }
    
    public void EndSearchAnsPacketHandler(PacketBase recvedPacket)
    {
        GCEndSearchAnsPacket packet = recvedPacket as GCEndSearchAnsPacket;

        if (CheckErrorCodeBuildingRestore(packet.ErrorCode))
            return;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // An instant finish can use up a free instant search, and this block marks that.
            if (packet.IsInstant == true)
            {
                Building_Search_Data searchData = M2TableDB.Building_Search.GetDataByID(packet.BuildingData.BuildingSearchId);
                // The free flag is cleared only when the search table row exists (ID above 0) and
                // its REQUIRE_LEVEL is exactly 1. For example, REQUIRE_LEVEL 2 keeps the free flag
                // unchanged.
                if (searchData.ID > 0 && searchData.REQUIRE_LEVEL == 1)
                {
                    Player.Instance.SetBuildingInstantSearchFree(packet.BuildingData.BuildingTableId, false);
                }
            }

            // EndSearch runs for every successful answer, instant or not, after any free-flag
            // update.
            Player.Instance.EndSearch(packet);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }
    
    public void SendGoodsListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSendGoodsListAnsPacket packet = recvedPacket as GCSendGoodsListAnsPacket;

        if (CheckErrorCodeBuildingRestore(packet.ErrorCode))
            return;

        // PCBUILDINGSEARCH_REWARD_CANT_PROVIDE is handled like success, so the result list is
        // still refreshed and no error dialog appears.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS || packet.ErrorCode == ContentsErrorCode.PCBUILDINGSEARCH_REWARD_CANT_PROVIDE)
        {
            Player.Instance.UpdateSearchResultList(packet);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }
    
    public void BuyGoodsAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyGoodsAnsPacket packet = recvedPacket as GCBuyGoodsAnsPacket;

        if (CheckErrorCodeBuildingRestore(packet.ErrorCode))
            return;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The buy answer goes through the same UpdateSearchResultList call as the goods-list
            // answer, with the buy packet as its argument.
            Player.Instance.UpdateSearchResultList(packet);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }

    public void GetGoodsAnsPacketHandler(PacketBase recvedPacket)
    {
        GCGetGoodsAnsPacket packet = recvedPacket as GCGetGoodsAnsPacket;

        if (CheckErrorCodeBuildingRestore(packet.ErrorCode))
            return;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The collected entry is marked as sold, keyed by the packet's category and id.
            Player.Instance.UpdateSearchResultSold(packet.Category, packet.GetId);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }

    public void CashMapInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCashMapInfoAnsPacket packet = recvedPacket as GCCashMapInfoAnsPacket;

        // This handler and the map-info handlers after it have no error check; each hands its
        // packet straight to a player setter.
        Player.Instance.SetCashData(packet);
    }
    public void CoinMapInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCoinMapInfoAnsPacket packet = recvedPacket as GCCoinMapInfoAnsPacket;

        Player.Instance.SetCoinData(packet);
    }
    public void PackageMapInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPackageMapInfoAnsPacket packet = recvedPacket as GCPackageMapInfoAnsPacket;

        Player.Instance.SetPackageData(packet);
    }
    public void VIPMapInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCVIPMapInfoAnsPacket packet = recvedPacket as GCVIPMapInfoAnsPacket;

        // The VIP map answer is stored through SetCoinPackageData.
        Player.Instance.SetCoinPackageData(packet);
    }

    public void PackageCondBuyItemCountAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPackageCondBuyItemCountAnsPacket packet = recvedPacket as GCPackageCondBuyItemCountAnsPacket;

        // The packet is handed to the player's package purchase-item setter.
        Player.Instance.SetPackagePurchaseItemData(packet);
    }

    public void BuyItemCountAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyItemCountAnsPacket packet = recvedPacket as GCBuyItemCountAnsPacket;

        // The buy-count packet is passed whole to the player.
        Player.Instance.SetBuyItemCount(packet);
    }

    public void UpdateProvideRuleRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateProvideRuleRewardAnsPacket packet = recvedPacket as GCUpdateProvideRuleRewardAnsPacket;

        // A failing answer is dropped without a dialog, and package provide counts are refreshed
        // only on success.
        if(packet.errorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.RefreshPackageProvideCount();
        }
    }

    public void BuyCashItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyCashItemAnsPacket packet = recvedPacket as GCBuyCashItemAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The sale cash table is searched entry by entry for the Id that matches CashItemId.
            // The first match updates sale data and shows the item; if nothing matches, nothing
            // happens.
            Dictionary<int, SaleCashData>.Enumerator items = TableDataMgr.Instance.SaleCashTable.GetEnumerator();
            while (items.MoveNext())
            {
                SaleCashData temp = items.Current.Value;
                if (packet.CashItemId == temp.Id)
                {
                    // The cash packet has no free-reset or cost-change times, so DateTime.MinValue
                    // and zero counts are passed for those fields, along with a quantity of 1.
                    Player.Instance.UpdateSaleData(temp, DateTime.MinValue, packet.ExpirePurchaseTime, packet.PurchaseCount, DateTime.MinValue, 0, 0, 1);
                    Player.Instance.ShowShopItemList(temp, 1);
                    break;
                }
            }
        }
        else
        {
            // Cash-buy failures use the overload with realtime priority, not the plain error
            // dialog used by most other handlers.
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, PriorityType.REALTIME_PRIORITY, true);
        }
    }
    public void BuyCoinItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyCoinItemAnsPacket packet = recvedPacket as GCBuyCoinItemAnsPacket;
        // 판매정보 갱신
        if (packet.ErrorCode == ContentsErrorCode.SALEDATA_CHANGED)
        {
            // SALEDATA_CHANGED first raises the local coin info sequence. The code is not SUCCESS,
            // so control then reaches OnBuyCoinItemFailed below.
            TableDataMgr.Instance.IncreaseInfoSequence(InfoTableType.COIN);
        }

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Dictionary<int, SaleCoinData>.Enumerator items = TableDataMgr.Instance.SaleCoinTable.GetEnumerator();
            while (items.MoveNext())
            {
                SaleCoinData temp = items.Current.Value;
                // The coin table is matched on ProductId. Unlike the cash and package paths, the
                // packet's Count is used as the quantity both for the sale update and for the item
                // popup.
                if (temp.Id == packet.ProductId)
                {
                    Player.Instance.UpdateSaleData(temp, packet.ResetFreeTime, packet.ExpirePurchaseTime, packet.PurchaseCount, packet.ChangeCostExpireTime, packet.ChangeCostPurchaseCount, 0, packet.Count);
                    Player.Instance.ShowShopItemList(temp, packet.Count);
                    break;
                }
            }
        }
        else
        {
            // Coin failures go to the player with the product id instead of straight to a
            // NotifyMgr dialog.
            Player.Instance.OnBuyCoinItemFailed(packet.ErrorCode, packet.ProductId);
        }
    }
    public void BuyPackageItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBuyPackageItemAnsPacket packet = recvedPacket as GCBuyPackageItemAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Dictionary<int, SalePackageData>.Enumerator items = TableDataMgr.Instance.SalePackageTable.GetEnumerator();
            while (items.MoveNext())
            {
                SalePackageData temp = items.Current.Value;
                // This lookup matches on ProductKey, whereas CashItemPacketHandler's package
                // branch matches the same table on Id.
                if (packet.ProductKey == temp.ProductKey)
                {
                    Player.Instance.UpdateSaleData(temp, packet.ResetFreeTime, packet.ExpirePurchaseTime, packet.PurchaseCount, packet.ChangeCostExpireTime, packet.ChangeCostPurchaseCount, packet.PaymentCount, 1);
                    Player.Instance.ShowShopItemList(temp, 1);
                    break;
                }
            }
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }
    
    public void UpdateGoddessExpireTimeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateGoddessExpireTimeAnsPacket packet = recvedPacket as GCUpdateGoddessExpireTimeAnsPacket;

        // The packet's expire time is stored on the player as-is.
        Player.Instance.SetGoddessExpireTime(packet.ExpireTime);
    }

    public void MemberShipInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCMemberShipInfoAnsPacket packet = recvedPacket as GCMemberShipInfoAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
        // The membership data is stored even after an error dialog was queued, so a failing answer
        // still overwrites the player's membership dictionary.
        Player.Instance.SetMembershipDic(packet.MemberShip);
    }
    #region loop
    public void BillingPurchaseAnsPacketHandler(PacketBase recvedPacket)
    {
        GCBillingPurchaseAnsPacket packet = recvedPacket as GCBillingPurchaseAnsPacket;
        // The error code is recorded on the binder before any other step, so the binder can read
        // the last billing result whatever follows.
        SDKBinderManager.Instance.CurrentBinder.LastBillingErrorCode = 
            packet.ErrorCode;

        //purchaseCount는 상품 전체를 기준으로 받아온 값
        CashItemPacketHandler(packet.ErrorCode, packet.ProductId, packet.ShopType, packet.PurchaseCount, packet.ExpirePurchaseTime, packet.PaymentCount, packet.Silence, packet.OrderNumber, packet.MailId);
        
        // This block runs after CashItemPacketHandler has returned. It also runs when that method
        // returned early for an order number already marked as succeeded, so first-payment info
        // and OnBillingSuccess still fire for a repeated order.
        if(packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.GetPcData().SetFirstPaymentInfo(packet.ProductId, packet.RegistTime);

            SDKBinderManager.Instance.CurrentBinder.OnBillingSuccess(
                new string[] { packet.OrderNumber }
                );
        }
    }
    #endregion

    // 마석 갱신 패킷
    public void NotifyBuyMagicStoneInfoPacketHandler(PacketBase recvedPacket)
    {
        GCNotifyBuyMagicStoneInfoPacket packet = recvedPacket as GCNotifyBuyMagicStoneInfoPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // On success, the charged total from the packet replaces the player's stored value.
            Player.Instance.SetChargedTotalCash(packet.ChargedMagicStone);
        }
        else
        {
            // Failures here show a realtime system message built from the shared error string, not
            // a dialog.
            SystemMessageData systemMessage = new SystemMessageData(M2Util.OuputShareErrorString(packet.ErrorCode), NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY, 0, true);
            NotifyMgr.Instance.AddNotifyData(systemMessage);
        }
    }

    #region loop
    public void NotifyUncompletedPurchaseItemHandler(PacketBase recvedPacket)
    {
        GCNotifyUncompletedPurchaseItem packet = recvedPacket as GCNotifyUncompletedPurchaseItem;

        // Each order number in a non-null list is handed to the binder in list order; a null list
        // adds nothing.
        if (packet.OrderNumberList != null)
        {
            for (int i = 0; i < packet.OrderNumberList.Count; i++)
            {
                SDKBinderManager.Instance.CurrentBinder.AddOrderNumber(packet.OrderNumberList[i]);
            }
        }
    }
    #endregion

    #region loop
    public void CheckCashItemCountAnsPacketHandler(PacketBase recvedPacket)
    {
        GCCheckCashItemCountAnsPacket packet = recvedPacket as GCCheckCashItemCountAnsPacket;

        // SALEDATA_CHANGED raises both the cash and package info sequences, since this check
        // covers both shops. The error dialog below then still shows.
        if (packet.ErrorCode == ContentsErrorCode.SALEDATA_CHANGED)
        {
            TableDataMgr.Instance.IncreaseInfoSequence(InfoTableType.CASH);
            TableDataMgr.Instance.IncreaseInfoSequence(InfoTableType.PACKAGE);
        }

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // Billing is started only after the server approves the count, and the server-made
            // order number is passed with the shop type and product id.
            SDKBinderManager.Instance.CurrentBinder.TryBilling(packet.MakeOrderNumber, packet.ShopType, packet.Id);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, PriorityType.REALTIME_PRIORITY, true);
        }
    }
    #endregion
    
    
    /// <summary>
    /// Shared by the billing answer; turns a billing result into a sale-data update, optional
    /// popups and binder callbacks.
    /// </summary>
    private void CashItemPacketHandler(ContentsErrorCode errorCode, int productId, ShopType type, int purchaseCount, DateTime expirePurchaseTime, int paymentCount, bool silence, string orderNumber, long mailId)
    {
        if (errorCode == ContentsErrorCode.SUCCESS)
        {
            // An order number the binder already reports as succeeded ends processing. This stops
            // a repeated billing answer from counting or granting the purchase a second time.
            if (SDKBinderManager.Instance.CurrentBinder.IsSucceedOrderNumber(orderNumber) == true)
                return;

            // The first-purchase tracking event is sent only while the completion count is still
            // 0, just before it is raised to 1.
            if (Player.Instance.GetPcData().CashCompletionCount == 0)
            {
                SDKBinderManager.Instance.CurrentBinder.SendTracking(TrackingReason.BUY_FIRST);
            }
            // The count goes up before the product lookup, so it also rises when no sale entry
            // matches below.
            Player.Instance.GetPcData().CashCompletionCount++;

            // 판매 데이터 갱신
            SaleDataBase saleData = null;
            // Cash shop products are looked up in the sale cash table and coin package products in
            // the sale package table, both by Id. Any other shop type leaves saleData null.
            if (type == ShopType.CashShop)
            {
                Dictionary<int, SaleCashData>.Enumerator items = TableDataMgr.Instance.SaleCashTable.GetEnumerator();
                while (items.MoveNext())
                {
                    if (productId == items.Current.Value.Id)
                    {
                        saleData = items.Current.Value;
                        break;
                    }
                }
            }
            else if (type == ShopType.CoinPackageShop)
            {
                Dictionary<int, SalePackageData>.Enumerator items = TableDataMgr.Instance.SalePackageTable.GetEnumerator();
                while (items.MoveNext())
                {
                    if (productId == items.Current.Value.Id)
                    {
                        saleData = items.Current.Value;
                        break;
                    }
                }
            }

            // With no matching product, the binder is told the game server billing failed, and no
            // sale update or popup follows.
            if (saleData == null)
            {
                SDKBinderManager.Instance.CurrentBinder.OnGameServerBillingFailed();
                return;
            }

            // As with direct cash buys, MinValue and zero fill the fields that billing does not
            // report, while paymentCount comes from the packet.
            Player.Instance.UpdateSaleData(saleData, DateTime.MinValue, expirePurchaseTime, purchaseCount, DateTime.MinValue, 0, paymentCount, 1);

            // A silent purchase also gets a one-button realtime dialog. Its text depends on
            // whether ProvideMethod is 2 or any other value.
            if (silence == true)
            {
                string popupMessage;
                if (saleData.ProvideMethod == 2)
                {
                    popupMessage = M2Util.OutputString(M2StrID.COMMON_TEXT_SYSTEMMSG_COMPLETE_PAYMENT_ERROR_MAIL, StringType.UI, true);
                }
                else
                {
                    popupMessage = M2Util.OutputString(M2StrID.COMMON_TEXT_SYSTEMMSG_COMPLETE_PAYMENT_ERROR_IMMEDIATELY, StringType.UI, true);
                }
                SystemDialogData data =
                    (SystemDialogData)SystemDialogData.Create(popupMessage, DialogButtonType.ONE_BUTTON).SetPriority(PriorityType.REALTIME_PRIORITY);
                data.Show(false);
            }

            // 아이템 획득 팝업 띄우기
            Player.Instance.ShowShopItemList(saleData, 1, mailId);
        }
        else if (silence == true)
        {
            // A failed billing result tells the binder only when the purchase is silent; a
            // non-silent failure does nothing here.
            SDKBinderManager.Instance.CurrentBinder.OnGameServerBillingFailed();
        }
    }

    #region loop
    public void RefreshSaleShopDataNotifyPacketHandler(PacketBase recvedPacket)
    {
        GCRefreshSaleShopDataNotifyPacket packet = recvedPacket as GCRefreshSaleShopDataNotifyPacket;

        // Each reload type stores the server's sequence number for its matching info table.
        // Unlisted reload types are ignored.
        switch (packet.Type)
        {
            case ShopReloadType.CASH:
                {
                    TableDataMgr.Instance.SetInfoSequence(InfoTableType.CASH, packet.Sequence);
                }
                break;
            case ShopReloadType.COIN:
                {
                    TableDataMgr.Instance.SetInfoSequence(InfoTableType.COIN, packet.Sequence);
                }
                break;
            case ShopReloadType.PACKAGE:
                {
                    TableDataMgr.Instance.SetInfoSequence(InfoTableType.PACKAGE, packet.Sequence);
                }
                break;
            case ShopReloadType.CoinPackage:
                {
                    TableDataMgr.Instance.SetInfoSequence(InfoTableType.COIN_PACKAGE, packet.Sequence);
                }
                break;
        }
    }
    #endregion

    #region loop
    public void RefreshLobbyIconDataNotifyPacketHandler(PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCRefreshLobbyIconDataNotifyPacket;

        // The lobby icon sequence is taken straight from the packet.
        TableDataMgr.Instance.SetInfoSequence(InfoTableType.LOBBY_ICON, packet.Sequence);
    }
	
	public void PackageItemCondRewardAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPackageItemCondRewardAnsPacket packet = recvedPacket as GCPackageItemCondRewardAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The package check level is updated before the received-items list is shown, so the
            // list is drawn from the updated state.
            Player.Instance.UpdatePackageCheckLevel(packet);
            Player.Instance.ShowPackageReceiveItemList(packet);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }

    public void FirstPaymentEventInfoAnsPacketHandler(PacketBase recvedPacket)
    {
        GCFirstPaymentEventInfoAnsPacket packet = recvedPacket as GCFirstPaymentEventInfoAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // On success, the first-purchase reward list is shown for the packet Id.
            Player.Instance.ShowFirstPurchaseRewardList(packet.Id);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }

    public void UpdateMemberShipExpireTimeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateMemberShipExpireTimeAnsPacket packet = recvedPacket as GCUpdateMemberShipExpireTimeAnsPacket;

        // A single membership entry is updated by item table id and expire time.
        Player.Instance.UpdateMembershipDic(packet.ItemTableId, packet.ExpireTime);
    }
	
	public void SendSimplePopupMessagePacketHandler(PacketBase recvedPacket)
    {
        GCSendSimplePopupMessagePacket packet = recvedPacket as GCSendSimplePopupMessagePacket;
		
		// The message kind picks the text source: the literal message, a shared error code, or a
		// string table id. Any other kind shows nothing.
		if(packet.Kind == SimplePopupMessageKind.STRING)
        {
            SystemDialogData dialog =
                new SystemDialogData(
                    packet.Message,
                    DialogButtonType.ONE_BUTTON,
                    DialogType.NORMAL,
                    PriorityType.DIALOG_PRIORITY,
                    null,
                    null,
                    NotifyType.SYSTEM_DIALOG,
                    0,
                    false,
                    true);
            NotifyMgr.Instance.AddNotifyData(dialog);
        }
        else if (packet.Kind == SimplePopupMessageKind.ERROR_CODE)
        {
            // The error-code kind reuses the standard system error dialog, not a custom dialog.
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
        else if(packet.Kind == SimplePopupMessageKind.STRING_TABLE)
        {
            // The string-table kind builds the same dialog as the literal-string case, with its
            // text looked up as a NORMAL-type string.
            SystemDialogData dialog =
                new SystemDialogData(
                    M2Util.OutputString(packet.StringTableId, StringType.NORMAL, true),
                    DialogButtonType.ONE_BUTTON,
                    DialogType.NORMAL,
                    PriorityType.DIALOG_PRIORITY,
                    null,
                    null,
                    NotifyType.SYSTEM_DIALOG,
                    0,
                    false,
                    true);
            NotifyMgr.Instance.AddNotifyData(dialog);
        }
    }
	
	public void UpdateSkillListAnsPacketHandler(PacketBase recvedPacket)
    {
        GCUpdateSkillListAnsPacket packet = recvedPacket as GCUpdateSkillListAnsPacket;

        // Skill lists can arrive when there is no player; in that case the packet is dropped.
        if (Player.Instance == null)
            return;

        //npc
        if (packet.IsNpc)
        {
            // NPC skill data is keyed by DbId. An unknown NPC is ignored, and its new-skill mark
            // is not touched.
            if (Player.Instance.NpcDic.ContainsKey(packet.DbId) == true)
            {
                Player.Instance.NpcDic[packet.DbId].SetServerSkillData(packet.SkillDataList);
                Player.Instance.UpdateNpcClassAcquireSkillNewMark(packet.DbId, true);
            }
        }
        else
        {
            // PC skill data is keyed by class Id. The selected tree is set before the skill data,
            // and then the new-skill mark for that class is refreshed.
            if (Player.Instance.PcClassDic.ContainsKey(packet.Id) == true)
            {
                Player.Instance.PcClassDic[packet.Id].SetSelectTree(packet.SkillTreeType);
                Player.Instance.PcClassDic[packet.Id].SetServerSkillData(packet.SkillDataList);
                Player.Instance.UpdatePcClassAcquireSkillNewMarkByClassId(packet.Id, true);
            }
            // The combat total is recomputed for every PC skill packet, even when the class id was
            // not in PcClassDic.
            Player.Instance.UpdateTotlaPcInfoUseCombatMsg();
        }
    }

    public void SelectSkillTreeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCSelectSkillTreeAnsPacket packet = recvedPacket as GCSelectSkillTreeAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            // The class data returned for the packet's class id is used as-is, and its selected
            // tree is then reported to the indicator manager.
            PcClassData targetClassData = Player.Instance.GetPcClassDataByClassId(packet.ClassId);
            targetClassData.SetSelectTree(packet.Type);

            IndicatorMgr.Instance.CharSelect_PC_Skill_Tree_Change(targetClassData, packet.Type);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }

    public void ResetSkillTreeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCResetSkillTreeAnsPacket packet = recvedPacket as GCResetSkillTreeAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            PcClassData targetClassData = Player.Instance.GetPcClassDataByClassId(packet.ClassId);
            // A reset stores the tree type from the packet and reports the change to the indicator
            // in the same way a tree selection does.
            targetClassData.SetSelectTree(packet.Type);

            IndicatorMgr.Instance.CharSelect_PC_Skill_Tree_Change(targetClassData, packet.Type);
        }
        else
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
    }

    public void PcDevelopSkillLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCPcDevelopSkillLevelAnsPacket packet = recvedPacket as GCPcDevelopSkillLevelAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
        else
        {
            Player.Instance.UpdatePcClassSkillByDbId(packet.ClassDbId, packet.SkillId, packet.SkillLevel);
        }

        // The PC skill-up indicator is refreshed after every answer, both success and failure.
        IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_PC();
    }

    public void NpcDevelopSkillLevelAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcDevelopSkillLevelAnsPacket packet = recvedPacket as GCNpcDevelopSkillLevelAnsPacket;

        if (packet.ErrorCode != ContentsErrorCode.SUCCESS)
        {
            NotifyMgr.Instance.AddSystemErrorDialog(packet.ErrorCode, false);
        }
        else
        {
            Player.Instance.UpdateNpcClassSkill(packet.NpcId, packet.SkillId, packet.SkillLevel);
        }

        // As with PCs, the NPC skill-up indicator is refreshed whatever the error code was.
        IndicatorMgr.Instance.AddCharSelect_SkillUp_Enable_NPC();
    }
    #endregion
    #endregion
}
