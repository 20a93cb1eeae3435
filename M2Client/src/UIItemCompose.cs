/*
 * Lets the player consume a second equipment item to compose the target item. EmptyItem lists
 * targets, and DevelopItem lists equipment that GItemHelper accepts as feed for the current
 * target. Picking a feed fills the feed slot, and UpdateUI prices the action in RUBIT with any
 * operation-event discount applied. OnClickCompose validates through CheckItemCompose, records the
 * target and feed for the cutscene, sends the request and sets NowCompose. The cutscene callback
 * clears NowCompose and ends the target, while an error answer clears it at once.
 */
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;

public class UIItemCompose : UIBaseDevelopItem
{
    /// <summary>
    /// Target record captured when the request is sent and shown in the cutscene.
    /// </summary>
    private M2Client.EquipItem mCutsceneEquipData;
    /// <summary>
    /// Holds the one feed item sent; the answer handler reads index 0.
    /// </summary>
    private List<M2Client.EquipItem> mCutsceneFeedEquipItems = new List<M2Client.EquipItem>();
    /// <summary>
    /// AvailableCompose returns false while this list is empty.
    /// </summary>
    private List<M2Int64> mComposeFeedEnableItemList = new List<M2Int64>();
    /// <summary>
    /// True from sending a compose request until the cutscene callback runs or an error answer
    /// arrives.
    /// </summary>
    [System.NonSerialized]
    public bool NowCompose;

    public override void DevelopItem(M2Int64 equipItemDbId)
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_FEED);
        base.DevelopItem(equipItemDbId);

        List<M2Int64> itemList = new List<M2Int64>();
        var dictionary = Player.Instance.Equips;
        var enumer = dictionary.GetEnumerator();
        while (enumer.MoveNext())
        {
            var data = enumer.Current.Value;
            // The two-argument check filters equipment against the current target, unlike the
            // one-argument check used for targets in EmptyItem.
            if (GItemHelper.IsEnableDevelopItem(data, mEquipItemData))
                itemList.Add(data.EquipItemDbId);
        }
        CheckInventoryDimmdState();
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(itemList, null, OnClickFeedEquipItem, OnClickFeedItem, IsFeedEnable, CONTENT_SORT_TYPE.ITEM_DEVELOP);

        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
    }

    public override void EmptyItem()
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_TARGET);
        base.EmptyItem();

        List<M2Int64> itemList = new List<M2Int64>();
        var dictionary = Player.Instance.Equips;
        var enumer = dictionary.GetEnumerator();
        while (enumer.MoveNext())
        {
            var data = enumer.Current.Value;
            if (GItemHelper.IsEnableDevelopItem(data))
                itemList.Add(data.EquipItemDbId);
        }
        CheckInventoryDimmdState();
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(itemList, null, OnClickTargetEquipItem, null, mPageItemDevelop.IsTargetEquipItemEmpty, CONTENT_SORT_TYPE.ITEM_DEVELOP);

        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
    }

    public override void OnClickFeedEquipItem(M2Int64 itemDbId)
    {
        // A different item fills the feed slot only if the selection list holds it as equipment;
        // the item already in the slot is treated as a slot click instead.
        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key != (long)itemDbId)
        {
            var selectList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;
            if (selectList.Contains(itemDbId, UISlot.UISlotType.EQUIP_ITEM))
                mPageItemDevelop.DevelopInfo.SetFeedSlot(itemDbId);
            M2Client.EquipItem targetItemData = Player.Instance.GetEquipDataByEquipItemDbId(itemDbId);
            // A missing record stops here before UpdateUI, even if the feed slot was just set.
            if (targetItemData == null)
                return;
        }
        else
        {
            OnClickFeedSlot(mPageItemDevelop.DevelopInfo.FeedSlot.gameObject);
            return;
        }
        UpdateUI(itemDbId);
    }

    public void UpdateUI(M2Int64 itemDbId)
    {
        UILabel activeLabel = mPageItemDevelop.DevelopInfo.DescDevelop;

        var itemPureStat = mPageItemDevelop.DevelopInfo.ItemPureStat;

        UIEventListener listener = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener;
        UIPoint point = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point;
        UIGoodsPointButton payInfo = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint;
        listener.onClick = OnClickCompose;

        var selectedItem = Player.Instance.GetEquipDataByEquipItemDbId(itemDbId);
        activeLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_MORE_POWER_ITEM, StringType.UI);

        itemPureStat.Initialize(mEquipItemData, UIItemDevelopStat.ITEM_DEVELOP_TYPE.COMPOSE);

        // The base cost comes from the target's grade row, and the event may lower it; e.g. if
        // 1000 comes back as 800, the point shows the discounted flag because the two differ.
        var data = M2TableDB.Item_Grade_Current.GetDataByGRADE(mEquipItemData.Grade);
        int composeCost = (int)data.COMPOSE_COST;
		int computerCost = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.OPERATION_EVENT_TYPE_ITEM_COMPOSE_COST_DISCOUNT, composeCost);
        point.SetValue(ItemCategory.RUBIT, computerCost, true, computerCost != composeCost);

        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, !mContentsLock);

        // The indicator requires both no lock and enough RUBIT, while the button above follows
        // only the lock.
        bool enough = !mContentsLock && Player.Instance.IsEnoughAsset(ItemCategory.RUBIT, computerCost);
        payInfo.SetIndicator(enough);
    }

    public void OnClickCompose(GameObject obj)
    {
        // Passing true shows a dialog for whichever check fails.
        if (!CheckItemCompose(true))
            return;
        mCutsceneFeedEquipItems.Clear();
        // The feed record is fetched from the slot key before sending, so the cutscene and the
        // consumption report can use it.
        M2Client.EquipItem item = Player.Instance.GetEquipDataByEquipItemDbId(mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        mCutsceneFeedEquipItems.Add(item);
        mCutsceneEquipData = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemData.EquipItemDbId);

        var reqPacket = new CGItemComposeReqPacket();
        reqPacket.TargetItemId = mEquipItemData.EquipItemDbId;
        reqPacket.FeedItems = new List<long>();
        reqPacket.FeedItems.Add(mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        M2Network.GGameServer.Instance.Send(reqPacket, HandlePacket);
        NowCompose = true;

        // UnitySDK [Consume:이펙트(Post 보단 Pre로)]
        SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(M2TableDB.Item.GetDataByID((int)item.ItemTableId).NAME, 1, AssetUpdateReason.ITEM_COMPOSE_SUCCESS); // 아이템 연성에 성공하여 재료 아이템 소비
    }

    public bool CheckItemCompose(bool showDialog = false)
    {
        // The checks run in order: target present, enough of the goods the point shows, target at
        // its grade's max level, then a feed in the slot. E.g. level 9 against a grade max of 10
        // fails the third check.
        if (mEquipItemData == null)
            return false;

        if (Player.Instance.CheckGoods(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount(), showDialog) == false)
            return false;

        if (mEquipItemData.Level < GM2DefineValue.GetMaxItemLevel(mEquipItemData.Grade))//연성은 같은 레벨만 가능
        {
            if (showDialog)
                NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_COMPOSE_RESTRICTION_3, StringType.UI), DialogButtonType.ONE_BUTTON));
            return false;
        }

        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key == 0)
        {
            if (showDialog)
                NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_COMPOSE_RESTRICTION_2, StringType.UI), DialogButtonType.ONE_BUTTON));
            return false;
        }
        return true;
    }

    public bool AvailableCompose()
    {
        if (mEquipItemData == null)
            return false;

        // Unlike CheckItemCompose, this check shows no dialogs and ignores the feed slot, and it
        // also needs the grade to be below MaxGrade.
        if (mEquipItemData.MaxGrade <= mEquipItemData.Grade)//등급한계
            return false;

        if (Player.Instance.CheckGoods(ItemCategory.RUBIT, GetComposeCost()) == false)
            return false;

        if (mEquipItemData.Level < GM2DefineValue.GetMaxItemLevel(mEquipItemData.Grade))//연성은 같은 레벨만 가능
            return false;

        if (mComposeFeedEnableItemList.Count <= 0)
            return false;

        return true;
    }

    public int GetComposeCost(out bool eventEnable)
    {
        // Gives the same price as UpdateUI; eventEnable is true when the event changes the base
        // cost. With no target it returns 0 and false.
        eventEnable = false;
        if (mEquipItemData == null)
            return 0;

        var data = M2TableDB.Item_Grade_Current.GetDataByGRADE(mEquipItemData.Grade);
        int composeCost = (int)data.COMPOSE_COST;
		int computerCost = Player.Instance.GetOperationEventCalculatedValue(SytaVia.OperationEventType.OPERATION_EVENT_TYPE_ITEM_COMPOSE_COST_DISCOUNT, composeCost);
        eventEnable = composeCost != computerCost;
        return computerCost;
    }

    public int GetComposeCost()
    {
        bool eventEnable = false;
        return GetComposeCost(out eventEnable);
    }

    private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        // Routes only the compose answer out of the bundled result list.
        GCRequestAnsPacket requestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < requestAnsPacket.ResultList.Count; ++i)
        {
            var packet = requestAnsPacket.ResultList[i];
            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_ItemComposeAnsPacketId:
                    ItemComposeAnsPacketHandler(packet);
                    break;
            }
        }
    }

    private void ItemComposeAnsPacketHandler(PacketBase recvedPacket)
    {
        GCItemComposeAnsPacket packet = recvedPacket as GCItemComposeAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.ReserveShopCondAccumulate(AccumulateType.ITEM_COMPOSE);

            // The composed item is looked up by the answer's id; if it is missing, the handler
            // returns with no cutscene and NowCompose left as it was.
            M2Client.EquipItem data = Player.Instance.GetEquipDataByEquipItemDbId(packet.ItemId);
            if (data == null)
                return;

            CutSceneItemCompose.CutSceneData cutSceneData = new CutSceneItemCompose.CutSceneData(
                                                              () =>
                                                              {
                                                                  NowCompose = false;
                                                                  DevelopEndTargetItem();
                                                              },
                                                              mCutsceneEquipData,
                                                              mCutsceneFeedEquipItems[0],
                                                              data);
            cutSceneData.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(cutSceneData);
            NotifyMgr.Instance.UpdateImmedeately();
        }
        else
        {
            NowCompose = false;
        }
    }
}
