/*
 * Drives two equipment-development screens built on UIBaseDevelopItem: break limit and rarity
 * change. In each, EmptyItem lists candidate target equips. Once a target is chosen, DevelopItem
 * lists the feed choices: equips and consumables for break limit, consumables only for rarity
 * change. Clicking a feed fills the shared FeedSlot and UpdateUI redraws the cost and preview. The
 * action button handler validates, stores a cutscene snapshot in fields and sends a request whose
 * answer is routed by PacketId to a handler that queues the cutscene. Rarity change also has a
 * separate confirm answer, registered in Awake, which ends the target and reselects the same
 * consumable.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using System.Collections.Generic;
using System.Linq;
using M2;
using EquipItem = M2Client.EquipItem;

/// <summary>
/// Break-limit screen, where the feed is either one equip item or one break-limit consumable taken
/// from two item categories.
/// </summary>
public class UIItemBreakLimit : UIBaseDevelopItem
{
    /// <summary>
    /// Snapshot of the target taken just before the request, so the cutscene can show the item as
    /// it was beside the data returned by the server.
    /// </summary>
    private EquipItem mCutsceneEquipData = null;
    /// <summary>
    /// Feed lists for the cutscene, cleared and refilled on every send; only one of the two gets an
    /// entry per request, and the answer handler picks whichever is non-empty.
    /// </summary>
    private List<EquipItem> mCutsceneFeedEquipItems = new List<EquipItem>();
    private List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();
    
    /// <summary>
    /// The inventory type is set before the base call, and the equip filter below passes
    /// mEquipItemData, so it reads whatever the base call leaves there.
    /// </summary>
    public override void DevelopItem(M2Int64 equipItemDbId)
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED);
        base.DevelopItem(equipItemDbId);

        // Maps item table ID to owned count for both break-limit categories; items with a count of
        // 0 are left out, so an empty map means no consumable feeds are offered.
        Dictionary<M2Int, M2Int> itemSelectDic = new Dictionary<M2Int, M2Int>();

        var itemTable = M2TableDB.Item;
        var sortList = itemTable.SelectByCATEGORY(ItemCategory.BREAK_LIMIT_RANDOM_BASE.ToString());
        for (int i = 0; i < sortList.Count; ++i)
        {
            int asset = Player.Instance.GetAsset((int)sortList[i].ID);
            if (asset != 0)
                itemSelectDic[sortList[i].ID] = asset;
        }

        itemTable = M2TableDB.Item;
        sortList = itemTable.SelectByCATEGORY(ItemCategory.BREAK_LIMIT_RANDOM_CHARACTER_TYPE.ToString());
        for (int i = 0; i < sortList.Count; ++i)
        {
            int asset = Player.Instance.GetAsset((int)sortList[i].ID);
            if (asset != 0)
                itemSelectDic[sortList[i].ID] = asset;
        }

        // Only equips that GItemHelper accepts as feed for the current target are offered.
        List<M2Int64> equipItemList = new List<M2Int64>();
        var playerItems = Player.Instance.Equips;
        foreach (var element in playerItems)
        {
            var item = element.Value;
            if (GItemHelper.IsEnableDevelopItem(item, mEquipItemData))
                equipItemList.Add(item.EquipItemDbId);
        }

        CheckInventoryDimmdState();
        // Feed mode: equip and consumable clicks go to the two feed handlers, and IsFeedEnable
        // decides whether another slot may be selected.
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(equipItemList, itemSelectDic, OnClickFeedEquipItem, OnClickFeedItem, IsFeedEnable, CONTENT_SORT_TYPE.ITEM_DEVELOP);

        UpdateTargetUI();

        // The action button starts disabled; UpdateUI enables it once a feed is picked.
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
    }

    /// <summary>
    /// Target-selection mode: the filter gets no target, no consumables are listed, and a click
    /// chooses the target rather than a feed.
    /// </summary>
    public override void EmptyItem()
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_TARGET);
        base.EmptyItem();

        List<M2Int64> equipItemList = new List<M2Int64>();
        var items = Player.Instance.Equips;
        foreach (var element in items)
        {
            var item = element.Value;
            if (GItemHelper.IsEnableDevelopItem(item, null))
                equipItemList.Add(item.EquipItemDbId);
        }

        CheckInventoryDimmdState();
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(equipItemList, null, OnClickTargetEquipItem, null, mPageItemDevelop.IsTargetEquipItemEmpty, CONTENT_SORT_TYPE.ITEM_DEVELOP);

        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
    }

    /// <summary>
    /// Clicking a consumable that is not in the feed slot places it there; clicking the one already
    /// there goes through OnClickFeedSlot. In both cases the preview is then redrawn.
    /// </summary>
    public override void OnClickFeedItem(M2Int itemID)
    {
        M2Int64 itemDbId = (M2Int64)itemID;
        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key != (int)itemID)
            mPageItemDevelop.DevelopInfo.SetFeedSlot(M2TableDB.Item.GetDataByID((int)itemID), true);
        else
            OnClickFeedSlot(mPageItemDevelop.DevelopInfo.FeedSlot.gameObject);

        UpdateUI();
    }

    /// <summary>
    /// The equip is placed in the feed slot only if the scroll view already holds it in its
    /// selection list. If the player has no equip data for that DB id, the method returns before
    /// UpdateUI runs.
    /// </summary>
    public override void OnClickFeedEquipItem(M2Int64 itemDbId)
    {
        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key != itemDbId)
        {
            var selectList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;
            if(selectList.Contains(itemDbId, UISlot.UISlotType.EQUIP_ITEM))
                mPageItemDevelop.DevelopInfo.SetFeedSlot(itemDbId);

            var equipItemData = Player.Instance.GetEquipDataByEquipItemDbId(itemDbId);
            if (equipItemData == null)
                return;

            UpdateUI();
        }
        else
            OnClickFeedSlot(mPageItemDevelop.DevelopInfo.FeedSlot.gameObject);
    }

    /// <summary>
    /// Shows the current break-limit count against the maximum. The maximum comes from the
    /// Item_Break_Limit row for either the base grade or the current grade, as the shared config
    /// picks; for any other config value it stays 0. For example, count 2 and max 5 are passed as
    /// the two format arguments.
    /// </summary>
    public void UpdateTargetUI()
    {
        var descCount = mPageItemDevelop.DevelopInfo.DescCount;
        var breakLimitTitle = mPageItemDevelop.DevelopInfo.DescTitleCount;

        int maxBreakLimitCount = 0;
        //MAX_BREAK_LIMIT_COUNT
        if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BREAK_LIMIT_USE_BASE_GRADE)
        {
            var data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.BaseGrade);
            maxBreakLimitCount = (int)data.MAX_BREAK_LIMIT_COUNT;
        }
        else if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BREAK_LIMIT_USE_CURRENT_GRADE)
        {
            var data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.Grade);
            maxBreakLimitCount = (int)data.MAX_BREAK_LIMIT_COUNT;
        }

        descCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, mEquipItemData.BreakLimitCount, maxBreakLimitCount);
        breakLimitTitle.text = M2Util.OutputString(M2StrID.PAGE_ITEM_BREAKUP_TITLE_DESC, StringType.UI, true);
    }

    /// <summary>
    /// Redraws the cost, stat preview and counter for the current selection, and rebinds the button
    /// to OnClickBreakLimit on every call.
    /// </summary>
    public void UpdateUI()
    {
        var descCount = mPageItemDevelop.DevelopInfo.DescCount;
        var itemDevelopStat = mPageItemDevelop.DevelopInfo.ItemDevelopStat;
        var devPointLabel = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.PointLabel;
        var eventListener = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener;
        var devPoint = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point;
        var goodsPointBtn = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint;

        eventListener.onClick = OnClickBreakLimit;

        var selectList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;
        if (selectList.Count > 0)
        {
            // Only the first selected slot is read; IsFeedEnable keeps the selection to one
            // consumable.
            var firstItem = selectList[0];
            M2Int64 itemDbId = firstItem.Key;

            var equipItemData = Player.Instance.GetEquipDataByEquipItemDbId(itemDbId);
            // The last argument is 1 while a feed is selected and 0 otherwise, so the stat preview
            // shows the result of one more break.
            itemDevelopStat.Initialize(mEquipItemData, UIItemDevelopStat.ITEM_DEVELOP_TYPE.BREAKLIMIT, 0, 0, 1);

            int maxBreakLimitCount = 0;
            int cost = 0;
            if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BREAK_LIMIT_USE_BASE_GRADE)
            {
                var data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.BaseGrade);
                maxBreakLimitCount = (int)data.MAX_BREAK_LIMIT_COUNT;
                cost = (int)data.BREAK_LIMIT_COST;
            }
            else if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BREAK_LIMIT_USE_CURRENT_GRADE)
            {
                // In current-grade mode the maximum follows the current grade, but the cost is
                // always read from the base-grade row, as in the other mode.
                var data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.Grade);
                maxBreakLimitCount = (int)data.MAX_BREAK_LIMIT_COUNT;

                data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.BaseGrade);
                cost = (int)data.BREAK_LIMIT_COST;
            }

            // An operation event may change the cost. If cost is 1000 and the event gives 800, the
            // label shows 800, and the last flag is true because the values differ.
            int calcedCost = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.ITEM_BREAK_IMIT_REDUCING, cost);
            devPoint.SetValue(ItemCategory.POINT, calcedCost, true, (calcedCost != cost));

            // Shows the count the item will reach: BreakLimitCount 2 with max 5 gives 3 and 5.
            descCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, (int)mEquipItemData.BreakLimitCount + 1, maxBreakLimitCount);

            // The indicator lights only when contents are not locked and the player holds enough
            // POINT for the cost after the event.
            bool isEnabled = (!mContentsLock) && Player.Instance.IsEnoughAsset(ItemCategory.POINT, calcedCost);
            goodsPointBtn.SetIndicator(isEnabled);
        }
        else
        {
            // With nothing selected, the preview uses 0, the cost shows 0 with no discount flag,
            // and the indicator is off.
            itemDevelopStat.Initialize(mEquipItemData, UIItemDevelopStat.ITEM_DEVELOP_TYPE.BREAKLIMIT, 0, 0, 0);

            var itemData = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)mEquipItemData.Grade);
            devPoint.SetValue(ItemCategory.POINT, 0, true, false);

            goodsPointBtn.SetIndicator(false);
        }
        // Button enablement follows mContentsLock alone, so the click handler repeats its own
        // checks.
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, !mContentsLock, true);
    }

    /// <summary>
    /// While the feed slot holds a consumable, another slot may be picked only when nothing is
    /// selected. Otherwise a target is required and its count must be below the maximum: count 5
    /// with max 5 returns false. With an unmatched config value the max is 0, which also returns
    /// false.
    /// </summary>
    public override bool IsFeedEnable()
    {
        if (mPageItemDevelop.DevelopInfo.FeedSlot.SlotType == UISlot.UISlotType.ITEM)
        {
            return mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList.Count == 0;
        }

        if (mEquipItemData == null)
            return false;

        int maxBreakLimitCount = 0;
        //MAX_BREAK_LIMIT_COUNT
        if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BREAK_LIMIT_USE_BASE_GRADE)
        {
            var data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.BaseGrade);
            maxBreakLimitCount = (int)data.MAX_BREAK_LIMIT_COUNT;
        }
        else if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BREAK_LIMIT_USE_CURRENT_GRADE)
        {
            var data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.Grade);
            maxBreakLimitCount = (int)data.MAX_BREAK_LIMIT_COUNT;
        }

        if (mEquipItemData.BreakLimitCount >= maxBreakLimitCount)
            return false;

        return true;
    }

    /// <summary>
    /// Checks run in this order: a target exists, the goods shown on the button are affordable, the
    /// feed slot is filled, the grade row exists, and the item is below the maximum. An empty slot
    /// and a reached maximum each show a one-button dialog; a missing row returns silently.
    /// </summary>
    public void OnClickBreakLimit(UnityEngine.GameObject obj)
    {
        if (mEquipItemData == null)
            return;

        if (!Player.Instance.CheckGoods(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount(), true))
            return;

        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key == 0)
        {
            NotifyMgr.Instance.AddNotifyData(
                new SystemDialogData(
                    M2Util.OutputString(M2StrID.ITEM_DEVELOP_BREAKLIMIT_RESTRICTION_1, StringType.UI, true)
                    , DialogButtonType.ONE_BUTTON
                    , DialogType.NORMAL
                    , PriorityType.DIALOG_PRIORITY
                    , null
                    , null
                    )
                );
            return;
        }

        int maxBreakLimitCount = 0;
        if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BREAK_LIMIT_USE_BASE_GRADE)
        {
            var data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.BaseGrade);
            if (data == null)
                return;
            maxBreakLimitCount = (int)data.MAX_BREAK_LIMIT_COUNT;
        }
        else if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BREAK_LIMIT_USE_CURRENT_GRADE)
        {
            var data = M2TableDB.Item_Break_Limit.GetDataByGRADE((int)mEquipItemData.Grade);
            if (data == null)
                return;
            maxBreakLimitCount = (int)data.MAX_BREAK_LIMIT_COUNT;
        }

        if (mEquipItemData.BreakLimitCount >= maxBreakLimitCount)
        {
            NotifyMgr.Instance.AddNotifyData(
                new SystemDialogData(
                    M2Util.OutputString(M2StrID.ITEM_DEVELOP_BREAKLIMIT_RESTRICTION_2, StringType.UI, true)
                    , DialogButtonType.ONE_BUTTON
                    , DialogType.NORMAL
                    , PriorityType.DIALOG_PRIORITY
                    , null
                    , null
                    )
                );
            return;
        }

        // An equip feed goes through IsNeedCheckEquipItem, which receives SendBreakLimitReqPacket
        // as a callback; when it returns false, this method sends nothing itself.
        if (mPageItemDevelop.DevelopInfo.FeedSlot.SlotType == UISlot.UISlotType.EQUIP_ITEM)
        {
            var equipItem = Player.Instance.GetEquipDataByEquipItemDbId(mPageItemDevelop.DevelopInfo.FeedSlot.Key);
            if (GItemHelper.IsNeedCheckEquipItem(equipItem, SendBreakLimitReqPacket, PageNpcCheckCondition.CONDITION_TYPE.ITEM_BREAKUP) == false)
                return;
        }

        SendBreakLimitReqPacket();
    }

    /// <summary>
    /// Builds and sends the request with exactly one feed, recording the cutscene snapshot first so
    /// the answer handler sees data from before the change.
    /// </summary>
    private void SendBreakLimitReqPacket()
    {
        this.mCutsceneEquipData = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemData.EquipItemDbId);
        mCutsceneFeedEquipItems.Clear();
        mCutsceneFeedItems.Clear();

        CGItemBreakLimitReqPacket packet = new CGItemBreakLimitReqPacket();
        packet.TargetItemId = mEquipItemData.EquipItemDbId;

        packet.FeedItems = new List<long>();
        // An equip feed travels by DB id in FeedItems. A consumable travels by table ID with a
        // count of 1, and its table row is kept for the cutscene.
        if (mPageItemDevelop.DevelopInfo.FeedSlot.SlotType == UISlot.UISlotType.EQUIP_ITEM)
        {
            packet.FeedItems.Add(mPageItemDevelop.DevelopInfo.FeedSlot.Key);
            mCutsceneFeedEquipItems.Add(Player.Instance.GetEquipDataByEquipItemDbId(mPageItemDevelop.DevelopInfo.FeedSlot.Key));
        }
        else
        {
            packet.UseEquipBreadkLimitItemId = (int)mPageItemDevelop.DevelopInfo.FeedSlot.Key;
            packet.UseEquipBreadkLimitItemCount = 1;
            var data = M2TableDB.Item.GetDataByID((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
            mCutsceneFeedItems.Add(data);
        }

        // HandlePacket receives the server answer for this request.
        GGameServer.Instance.Send(packet, HandlePacket);
    }

    /// <summary>
    /// The answer wraps a list of results; only entries with PacketId 2090 are handled, and the
    /// others are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRequestAnsPacket requestAnsPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < requestAnsPacket.ResultList.Count; ++i)
        {
            var packet = requestAnsPacket.ResultList[i];
            var packetID = packet.PacketId;

            switch (packetID)
            {
                case 2090:
                    ItemBreakLimitAnsPacketHandler(packet);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// On success the cutscene gets the snapshot, the fresh equip data for packet.ItemId and
    /// whichever feed list was filled. Its callback re-initializes the screen with the returned
    /// item id, and DevelopEndTargetItem runs right after the cutscene is queued. Any other error
    /// code does nothing here.
    /// </summary>
    private void ItemBreakLimitAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCItemBreakLimitAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.ReserveShopCondAccumulate(AccumulateType.TARGET_ITEM_SUCCESS_BREAK_UP);

            CutSceneItemDevelop.CutSceneData notifyData;
            if (mCutsceneFeedEquipItems.Count != 0)
            {
                notifyData = new CutSceneItemDevelop.CutSceneData(CutSceneItemDevelop.ITEM_DEVELOP_TYPE.BREAKLIMIT, () => { Initialize(packet.ItemId); }, mCutsceneEquipData, Player.Instance.GetEquipDataByEquipItemDbId(packet.ItemId), mCutsceneFeedEquipItems);
                notifyData.SetContinuousCutSceneImmedeately(true);
            }
            else
            {
                notifyData = new CutSceneItemDevelop.CutSceneData(CutSceneItemDevelop.ITEM_DEVELOP_TYPE.BREAKLIMIT, () => { Initialize(packet.ItemId); }, mCutsceneEquipData, Player.Instance.GetEquipDataByEquipItemDbId(packet.ItemId), mCutsceneFeedItems);
                notifyData.SetContinuousCutSceneImmedeately(true);
            }
            NotifyMgr.Instance.AddNotifyData(notifyData);
            NotifyMgr.Instance.UpdateImmedeately();

            DevelopEndTargetItem();
        }
    }
    
}

/// <summary>
/// Rarity-change screen, which accepts only CHANGE_RARITY consumables as feed. The change answer
/// shows a result page, and a separate confirm answer finishes the cycle.
/// </summary>
public class UIItemChangeRarity : UIBaseDevelopItem
{
    /// <summary>
    /// The cutscene snapshot and feed list are filled in OnClickChangeRarity before sending and
    /// read when the change answer arrives.
    /// </summary>
    private EquipItem mCutsceneEquipData = null;
    private List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();

    /// <summary>
    /// The confirm answer comes through PacketHandler rather than the send callback, so the handler
    /// is registered once in Awake.
    /// </summary>
    void Awake()
    {
        PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ConfirmChangeRarityAnsPacketId, ConfirmChangeRarityAnsPacketHandler);
    }

    /// <summary>
    /// Passes no equip list, so only consumables are offered as feed.
    /// </summary>
    public override void DevelopItem(M2Int64 equipItemDbId)
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_FEED);
        base.DevelopItem(equipItemDbId);

        // The guide button jumps to the quest shortcut set in the shared config.
        mPageItemDevelop.DevelopInfo.GuideBtn.onClick = OnClickShoutCutButton;

        Dictionary<M2Int, M2Int> itemSelectDic = new Dictionary<M2Int, M2Int>();

        var sortList = M2TableDB.Item.SelectByCATEGORY(ItemCategory.CHANGE_RARITY.ToString());
        for (int i = 0; i < sortList.Count; ++i)
        {
            int asset = Player.Instance.GetAsset((int)sortList[i].ID);
            if (asset != 0)
                itemSelectDic[sortList[i].ID] = asset;

        }

        // When the player owns no rarity-change item, the guide button is shown only if a shortcut
        // is configured, and the label shows the not-enough text.
        if (itemSelectDic.Count <= 0)
        {
            mPageItemDevelop.DevelopInfo.GuideBtn.gameObject.SetActive(IsGuideButtonActive());
            mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_NOT_ENOUGH_CHANGERARITY, StringType.UI, true);
        }

        CheckInventoryDimmdState();
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(null, itemSelectDic, OnClickFeedEquipItem, OnClickFeedItem, IsFeedEnable, CONTENT_SORT_TYPE.ITEM_DEVELOP);
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
    }

    public override void EmptyItem()
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_TARGET);
        base.EmptyItem();

        List<M2Int64> equipItemList = new List<M2Int64>();
        var items = Player.Instance.Equips;
        foreach (var element in items)
        {
            var item = element.Value;
            if (GItemHelper.IsEnableDevelopItem(item, null))
                equipItemList.Add(item.EquipItemDbId);
        }

        CheckInventoryDimmdState();
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(equipItemList, null, OnClickTargetEquipItem, null, mPageItemDevelop.IsTargetEquipItemEmpty, CONTENT_SORT_TYPE.ITEM_DEVELOP);
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
    }

    /// <summary>
    /// Unlike break limit, the slot is filled inside UpdateUI; clicking the item already in the
    /// slot goes through OnClickFeedSlot instead.
    /// </summary>
    public override void OnClickFeedItem(M2Int itemID)
    {
        M2Int64 itemDbId = (M2Int64)itemID;
        
        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key != (int)itemID)
        {
            
            UpdateUI(itemID);
        }
        else
            OnClickFeedSlot(mPageItemDevelop.DevelopInfo.FeedSlot.gameObject);
    }

    /// <summary>
    /// Looks up itemID among CHANGE_RARITY items, puts the match into the feed slot and shows its
    /// description. With no match the slot gets null and the text is cleared. The button is rebound
    /// to OnClickChangeRarity on every call.
    /// </summary>
    public void UpdateUI(M2Int itemID)
    {
        var descDevelop = mPageItemDevelop.DevelopInfo.DescDevelop;
        var itemDevelopStat = mPageItemDevelop.DevelopInfo.ItemPureStat;
        var eventListener = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener;

        eventListener.onClick = OnClickChangeRarity;

        var items = M2TableDB.Item.SelectByCATEGORY(ItemCategory.CHANGE_RARITY.ToString());
        Item_Data feedItem = null;
        for (int i = 0; i < items.Count; ++i)
        {
            //CATEGORY 가 CHANGE_RARITY인 ID를 비교해서 찾으려는 ID가 포함되어 있다면,
            if ((int)items[i].ID == (int)itemID)
                feedItem = items[i];
        }

        mPageItemDevelop.DevelopInfo.SetFeedSlot(feedItem, true);

        if (feedItem == null)
            descDevelop.text = string.Empty;
        else
            descDevelop.text = M2Util.OutputString(feedItem.STRING_DESC, StringType.ITEM, true);

        // The final 0 gives a preview with no added step, unlike the break-limit preview.
        itemDevelopStat.Initialize(mEquipItemData, UIItemDevelopStat.ITEM_DEVELOP_TYPE.CHANGE_RARITY, 0, 0, 0);

        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, !mContentsLock, true);

    }

    /// <summary>
    /// Only one consumable may be selected at a time.
    /// </summary>
    public override bool IsFeedEnable()
    {
        return mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList.Count == 0;
    }

    /// <summary>
    /// True only when the feed slot holds a positive table ID and the player owns at least one of
    /// that item; for example, owning 0 returns false. Both FIXED_RARITY branches require a count
    /// of 1.
    /// </summary>
    public bool IsFeedCountEnable()
    {
        bool isEnabled = false;

        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key <= 0)
            return false;

        var item = M2TableDB.Item.GetDataByID((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        var validData = M2TableDB.Item_Rarity_Change.GetDataByNAME(item.NAME);

        int assetCount = 0;
        int costCount = 0;
        if(validData.FIXED_RARITY.Equals("NONE"))
        {
            assetCount = Player.Instance.GetAsset((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
            costCount = 1;
        }
        else 
        {
            {
                assetCount = Player.Instance.GetAsset((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
                costCount = 1;
            }
        }

        isEnabled = (costCount <= assetCount);

        return isEnabled;
    }

    public bool IsGuideButtonActive()
    {
        return (M2SharedConfig.Instance.ITEM_CHANGE_RARITY_SHORTCUT != QuestShortcutType.NONE);
    }

    public void OnClickShoutCutButton(UnityEngine.GameObject obj)
    {
        GQuestHelper.QuestShortcut(M2SharedConfig.Instance.ITEM_CHANGE_RARITY_SHORTCUT);
    }

    /// <summary>
    /// Refuses with a dialog when the feed count fails. Otherwise it records the snapshot, adds the
    /// feed item to the cutscene list costCount times (once here) and sends the target DB id with
    /// the feed table ID.
    /// </summary>
    public void OnClickChangeRarity(UnityEngine.GameObject obj)
    {
        if (!IsFeedCountEnable())
        {
            NotifyMgr.Instance.AddNotifyData(
                new SystemDialogData(
                    M2Util.OutputString(M2StrID.ITEM_DEVELOP_CHANGE_RARITY_RESTRICTION_1, StringType.UI, true)
                    , DialogButtonType.ONE_BUTTON
                    , DialogType.NORMAL
                    , PriorityType.DIALOG_PRIORITY
                    , null
                    , null
                    )
                );
            return;
        }

        var item = M2TableDB.Item.GetDataByID((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        var validData = M2TableDB.Item_Rarity_Change.GetDataByNAME(item.NAME);

        int costCount = 0;
        if (validData.FIXED_RARITY.Equals("NONE"))
        {
            costCount = 1;
        }
        else
        {
            {
                costCount = 1;
            }
        }

        mCutsceneFeedItems.Clear();
        mCutsceneEquipData = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemData.EquipItemDbId);

        for (int i = 0; i < costCount; ++i)
        {
            mCutsceneFeedItems.Add(item);
        }
        
        CGChangeRarityReqPacket packet = new CGChangeRarityReqPacket();
        packet.TargetItemId = mEquipItemData.EquipItemDbId;
        packet.UseTableId = (int)mPageItemDevelop.DevelopInfo.FeedSlot.Key;

        GGameServer.Instance.Send(packet, HandlePacket);
    }

   /// <summary>
   /// Only entries with PacketId 2094 in the wrapped result list are handled.
   /// </summary>
   private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRequestAnsPacket requestAnsPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < requestAnsPacket.ResultList.Count; ++i)
        {
            var packet = requestAnsPacket.ResultList[i];
            var packetID = packet.PacketId;

            switch (packetID)
            {
                case 2094:
                    ChangeRarityAnsPacketHandler(packet);
                    break;
                default:
                    break;
            }
        }
    }
    
    /// <summary>
    /// On success, the cutscene's callback opens the power-up result page with the sub-stat list,
    /// GUID string and generated rarity from the answer. The target is not ended here; that waits
    /// for the confirm answer.
    /// </summary>
    private void ChangeRarityAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCChangeRarityAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.ReserveShopCondAccumulate(AccumulateType.TARGET_ITEM_SUCCESS_CHANGERARITY);

            var notifyData = new CutSceneItemDevelop.CutSceneData(CutSceneItemDevelop.ITEM_DEVELOP_TYPE.CHANGERARITY, 
                                                                      () => {
                                                                          var pageData = new PageItemPowerUpResult.PageData
                                                                              (
                                                                                  this.mEquipItemData.EquipItemDbId, packet.ItemSubStatInfoList, packet.GUIDString, packet.GeneratedRarity
                                                                              );
                                                                          M2.UI.PushAdditivePage(UIPageKind.Page_Item_PowerUp_Result, pageData);
                                                                      }, 
                                                                      mCutsceneEquipData, 
                                                                      null, 
                                                                      null, 
                                                                      mCutsceneFeedItems);

            notifyData.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(notifyData);
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    /// <summary>
    /// The feed table ID is read before DevelopEndTargetItem, so it is the slot value at the time
    /// the answer arrives. If the inventory still lists that item, it is reselected and the preview
    /// is rebuilt so the change can be repeated.
    /// </summary>
    private void ConfirmChangeRarityAnsPacketHandler(SytaVia.PacketBase recvedPacket)
    {
        var packet = recvedPacket as M2Share.Packet.CGPacket.GCConfirmChangeRarityAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            int recvItemId = (int)mPageItemDevelop.DevelopInfo.FeedSlot.Key;
            DevelopEndTargetItem();

            if (mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryItemDic.ContainsKey(recvItemId))
            {
                mPageItemDevelop.ItemDevelopInventoryScrollView.UpdateSelectList(recvItemId, UISlot.UISlotType.ITEM, false, true);
                UpdateUI(recvItemId);
            }
        }

    }
}
