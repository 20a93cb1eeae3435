/*
 * Lets the player spend a change-set item they own to replace the set effect on a chosen equipment
 * item. EmptyItem lists eligible equipment as targets, and DevelopItem lists the owned change-set
 * items as feed. Picking a feed item either marks the change as random (-1) or opens a selection
 * page that calls back UpdateFeedUI with the chosen set id. OnClickChangeSetEffect sends that
 * stored id with the target and feed ids. A successful answer queues a cutscene that opens the
 * result page, and a later confirm answer ends the target and can reselect a random feed item.
 */
using System.Collections.Generic;
using SytaVia;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;

public class UIItemChangeSetEffect : UIBaseDevelopItem
{
    /// <summary>
    /// Change-set table row found in OnClickFeedItem; it stays null when the clicked id matches no
    /// change-set item, and then no page or UI update follows.
    /// </summary>
    private Item_Data mFeedItem;
    /// <summary>
    /// True when the feed item's RANDOM column is the string TRUE; it is passed to the result page
    /// along with the old and new set ids.
    /// </summary>
    private bool mSetEffectChangeRandom;

    /// <summary>
    /// Target equipment record fetched just before the request is sent; the answer handler hands it
    /// to the cutscene.
    /// </summary>
    private M2Client.EquipItem mCutsceneEquipData = null;
    /// <summary>
    /// -1 for a random change, a positive set table id when chosen on the selection page, and 0
    /// when nothing is chosen; 0 makes UpdateFeedUI clear the feed slot.
    /// </summary>
    private M2Int mSelectSetEffectTableId = (M2Int)0;

    /// <summary>
    /// Refilled with exactly one entry on each change request and handed to the cutscene.
    /// </summary>
    private List<Item_Data> mCutsceneFeedItems = new List<Item_Data>();

    private void Awake()
    {
        // Registered once when the component wakes, not per request, so the handler checks the
        // inventory type itself before acting.
        PacketHandler.SetPacketHandler(this, CGPacketId.GC_ConfirmItemAnsPacketId, ConfirmItemAnsPacketHandler);
    }

    public override void DevelopItem(M2Int64 equipItemDbId)
    {
        // Switches the shared inventory view to change-set feed items before the base call and the
        // Initialize call below run.
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_FEED);
        base.DevelopItem(equipItemDbId);

        mPageItemDevelop.DevelopInfo.GuideBtn.onClick = OnClickShoutCutButton;

        // Maps item table id to owned count, keeping only nonzero counts; e.g. owning 3 of one
        // change-set item and 0 of another gives one entry with value 3.
        Dictionary<M2Int, M2Int> itemDic = new Dictionary<M2Int, M2Int>();
        List<Item_Data> itemList = M2TableDB.Item.SelectByCATEGORY((ItemCategory.CHANGE_SET).ToString());

        for (int i = 0; i < itemList.Count; i++)
        {
            var itemCount = Player.Instance.GetAsset((int)itemList[i].ID);
            if (itemCount != 0)
                itemDic[itemList[i].ID] = (M2Int)itemCount;
        }

        // With no change-set item owned, the guide button shows only if a shortcut is configured,
        // and the label reports the shortage.
        if (itemDic.Count <= 0)
        {
            mPageItemDevelop.DevelopInfo.GuideBtn.gameObject.SetActive(IsGuideButtonActive());
            mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_NOT_ENOUGH_CHANGESET, StringType.UI);
        }

        CheckInventoryDimmdState();
        // Feed entries go in as item counts instead of equipment ids; IsFeedEnable is the enable
        // check, true only while nothing is selected.
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(null, itemDic, OnClickFeedEquipItem, OnClickFeedItem, IsFeedEnable, CONTENT_SORT_TYPE.ITEM_DEVELOP);

        // The action button stays disabled until UpdateUI runs after a feed choice.
        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
    }

    public override void EmptyItem()
    {
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_TARGET);
        base.EmptyItem();

        List<M2Int64> itemList = new List<M2Int64>();
        var dictionary = Player.Instance.Equips;
        var enumer = dictionary.GetEnumerator();
        while (enumer.MoveNext())
        {
            var data = enumer.Current.Value;
            // The one-argument check is used, since no target exists yet to compare against.
            if (GItemHelper.IsEnableDevelopItem(data))
                itemList.Add(data.EquipItemDbId);
        }
        CheckInventoryDimmdState();
        // Clicks pick a target through OnClickTargetEquipItem; no feed-item callback is given in
        // this mode.
        mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(itemList, null, OnClickTargetEquipItem, null, mPageItemDevelop.IsTargetEquipItemEmpty, CONTENT_SORT_TYPE.ITEM_DEVELOP);

        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false);
    }

    public override void OnClickFeedItem(M2Int itemID)
    {
        // Cleared first so that a click on an id with no change-set row leaves no earlier feed
        // item behind.
        mFeedItem = null;
        // Clicking the item already in the feed slot goes to the else branch and acts like a click
        // on the slot itself.
        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key != (int)itemID)
        {
            mPageItemDevelop.DevelopInfo.FeedSlotClear();

            List<Item_Data> itemList = M2TableDB.Item.SelectByCATEGORY((ItemCategory.CHANGE_SET).ToString());

            for (int i = 0; i < itemList.Count; i++)
            {
                // Linear search over the change-set category; if an id appeared twice, the last
                // match would win.
                if ((int)itemList[i].ID == (int)itemID)
                    mFeedItem = itemList[i];
            }

            if (mFeedItem != null)
            {
                Item_Set_Change_Data setChangeItemData = M2TableDB.Item_Set_Change.GetDataByNAME(mFeedItem.NAME);

                // RANDOM is compared as the exact string TRUE; random items skip the selection
                // page and pass -1 straight to UpdateFeedUI.
                if (setChangeItemData.RANDOM.Equals("TRUE"))
                {
                    mSetEffectChangeRandom = true;
                    UpdateFeedUI((M2Int)(-1));
                }
                else
                {
                    mSetEffectChangeRandom = false;
                    // The selection page gets the target's current set id and calls UpdateFeedUI
                    // with the player's choice.
                    PageItemSelectChangeSetEffect.PageData pageData = new PageItemSelectChangeSetEffect.PageData(itemID, mEquipItemData.ItemSetTableId, UpdateFeedUI);
                    M2.UI.PushAdditivePage(UIPageKind.Page_Item_Select_Change_Set, pageData);
                }
            }
        }
        else
            OnClickFeedSlot(mPageItemDevelop.DevelopInfo.FeedSlot.gameObject);
    }

    public void UpdateUI()
    {
        var itemPureStat = mPageItemDevelop.DevelopInfo.ItemPureStat;

        UIEventListener listener = mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener;
        listener.onClick = OnClickChangeSetEffect;

        // Shows the feed item in its slot, then refreshes the stat panel in set-effect change
        // mode; the button is enabled only while mContentsLock is false.
        mPageItemDevelop.DevelopInfo.SetFeedSlot(mFeedItem, true);

        itemPureStat.Initialize(mEquipItemData, UIItemDevelopStat.ITEM_DEVELOP_TYPE.CHANGE_SET_EFFECT);

        GUIHelper.UpdateButtonEnable(mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, !mContentsLock);
    }

    /// <summary>
    /// Positive ids show the name of the chosen set, while 0 and negative ids show the random
    /// item's description. Any nonzero id then enables the action through UpdateUI. 0 instead
    /// clears the selection list and calls OnClickFeedSlot on the feed slot.
    /// </summary>
    public void UpdateFeedUI(M2Int setEffectTableId)
    {
        UILabel setChangeLabel = mPageItemDevelop.DevelopInfo.DescDevelop;
        // Stored before branching, so OnClickChangeSetEffect always sends the latest choice.
        mSelectSetEffectTableId = setEffectTableId;

        if (0 < (int)setEffectTableId)
        {
            Item_Set_Data itemSetData = M2TableDB.Item_Set.GetDataByID((int)setEffectTableId);
            setChangeLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_CHANGERARITY_ENABLE, M2Util.OutputString(itemSetData.STRING, StringType.ITEM));
        }
        else
        {
            // Shows the description of the random change-set item currently selected for the feed
            // slot.
            List<Item_Data> itemList = M2TableDB.Item.SelectByCATEGORY((ItemCategory.CHANGE_SET).ToString());

            for (int i = 0; i < itemList.Count; i++)
            {
                Item_Set_Change_Data setChangeItemData = M2TableDB.Item_Set_Change.GetDataByNAME(itemList[i].NAME);
                if (setChangeItemData.RANDOM.Equals("TRUE") && mFeedItem != null && (int)itemList[i].ID == (int)mFeedItem.ID)
                    setChangeLabel.text = M2Util.OutputString(itemList[i].STRING_DESC, StringType.ITEM);
            }
        }

        if (mSelectSetEffectTableId != (M2Int)0)
        {
            UpdateUI();
        }
        else
        {
            mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList.Clear();
            OnClickFeedSlot(mPageItemDevelop.DevelopInfo.FeedSlot.gameObject);
        }
    }

    public override bool IsFeedEnable()
    {
        // Only one feed item at a time: picking is allowed only while the selection list is empty.
        return mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList.Count == 0;
    }

    public bool IsFeedCountEnable()
    {
        bool result = false;

        // A slot key of 0 or below means no feed item, so the check returns before any table
        // lookup.
        if (mPageItemDevelop.DevelopInfo.FeedSlot.Key <= 0)
        {
            return false;
        }

        Item_Data feedItemData = M2TableDB.Item.GetDataByID((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        Item_Set_Change_Data setChangeItemData = M2TableDB.Item_Set_Change.GetDataByNAME(feedItemData.NAME);
        int activateUseCount = 0;
        // The required count is 1 for both random and chosen change-set items; e.g. an owned
        // amount of 0 returns false and 1 returns true.
        if (setChangeItemData.RANDOM.Equals("TRUE"))
        {
            activateUseCount = 1;
        }
        else
        {
            activateUseCount = 1;
        }

        int amout = Player.Instance.GetAsset((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        result = activateUseCount <= amout;

        return result;
    }

    public bool IsGuideButtonActive()
    {
        // True only when the shared config holds a shortcut type other than NONE.
        return M2SharedConfig.Instance.ITEM_CHANGE_SET_EFFECT_SHORTCUT != QuestShortcutType.NONE;
    }

    public void OnClickShoutCutButton(GameObject obj)
    {
        GQuestHelper.QuestShortcut(M2SharedConfig.Instance.ITEM_CHANGE_SET_EFFECT_SHORTCUT);
    }

    public void OnClickChangeSetEffect(GameObject obj)
    {
        // Ownership is checked again at click time; on failure a one-button dialog appears and no
        // packet is sent.
        if (IsFeedCountEnable() == false)
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_CHANGE_SET_EFFECT_RESTRICTION_1, StringType.UI), DialogButtonType.ONE_BUTTON));//소비 포인트가 부족합니다.
            return;
        }

        // The cutscene inputs are captured before sending, because the answer handler builds the
        // cutscene from these fields.
        mCutsceneFeedItems.Clear();
        mCutsceneEquipData = Player.Instance.GetEquipDataByEquipItemDbId(mEquipItemData.EquipItemDbId);

        // One feed item is used per change, so the cutscene list gets a single entry.
        int count = 1;
        Item_Data feedItemData = M2TableDB.Item.GetDataByID((int)mPageItemDevelop.DevelopInfo.FeedSlot.Key);

        for (int i = 0; i < count; ++i)
            mCutsceneFeedItems.Add(feedItemData);

        var reqPacket = new CGReplaceItemSetReqPacket();
        // -1 requests a random change; a positive value names the chosen set.
        reqPacket.SelectId = mSelectSetEffectTableId;
        reqPacket.TargetItemId = mEquipItemData.EquipItemDbId;
        reqPacket.UseTableId = (int)mPageItemDevelop.DevelopInfo.FeedSlot.Key;
        M2Network.GGameServer.Instance.Send(reqPacket, HandlePacket);
    }

    private void HandlePacket(M2Network.RecvedPacketMessage recvedPacket)
    {
        // Unpacks a bundled answer and routes only the replace-item-set result; other packet ids
        // in the list are ignored.
        GCRequestAnsPacket requestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
        for (int i = 0; i < requestAnsPacket.ResultList.Count; ++i)
        {
            PacketBase packet = requestAnsPacket.ResultList[i];
            switch (packet.PacketId)
            {
                case (int)CGPacketId.GC_ReplaceItemSetAnsPacketId:
                    ReplaceItemSetAnsPacketHandler(packet);
                    break;
            }
        }
    }

    private void ReplaceItemSetAnsPacketHandler(PacketBase recvedPacket)
    {
        GCReplaceItemSetAnsPacket packet = recvedPacket as GCReplaceItemSetAnsPacket;

        // Non-success codes fall through with no UI change.
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Player.Instance.ReserveShopCondAccumulate(AccumulateType.CHANGE_SET_EFFICT);

            CutSceneItemDevelop.CutSceneData data = new CutSceneItemDevelop.CutSceneData(
                                                             CutSceneItemDevelop.ITEM_DEVELOP_TYPE.CHANGESET_EFFECT,
                                                             () =>
                                                             {
                                                                 // mEquipItemData is read when the callback runs, not
                                                                 // when the answer arrives, and supplies the old set
                                                                 // id; the new id comes from the answer.
                                                                 var result = new PageItemChangeSetEffectResult.PageData(
                                                                                      mSetEffectChangeRandom,
                                                                                      mEquipItemData.ItemSetTableId,
                                                                                      (M2Int)packet.EquipItem.ItemSetTableId,
                                                                                      mEquipItemData.EquipItemDbId,
                                                                                      packet.GUIDString);

                                                                 M2.UI.PushAdditivePage(UIPageKind.Page_Item_Change_SetEffect_Result, result);
                                                             },
                                                             mCutsceneEquipData,
                                                             null,
                                                             null,
                                                             mCutsceneFeedItems);
            // The cutscene is queued and the notify queue is processed at once.
            data.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(data);
            NotifyMgr.Instance.UpdateImmedeately();
        }
    }

    private void ConfirmItemAnsPacketHandler(PacketBase recvedPacket)
    {
        GCConfirmItemAnsPacket packet = recvedPacket as GCConfirmItemAnsPacket;
        if (packet.ErrorCode == ContentsErrorCode.SUCCESS && mPageItemDevelop != null)
        {
            // Acts only while the inventory is in one of the two change-set modes.
            if (mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType == UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_FEED
                || mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType == UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_TARGET)
            {
                // The feed item is looked up before DevelopEndTargetItem runs.
                int itemID = (int)mPageItemDevelop.DevelopInfo.FeedSlot.Key;
                Item_Data feedItemData = M2TableDB.Item.GetDataByID(itemID);
                // A missing feed row gives null here, which skips the reselect below.
                Item_Set_Change_Data setChangeItemData = feedItemData != null ? M2TableDB.Item_Set_Change.GetDataByNAME(feedItemData.NAME) : null;

                DevelopEndTargetItem();

                if (setChangeItemData != null && setChangeItemData.RANDOM.Equals("TRUE"))
                {
                    // If the random item is still listed, it is selected again and the button
                    // refreshed, leaving it ready for another change.
                    if (mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryItemDic.ContainsKey(itemID) == true)
                    {
                        mPageItemDevelop.ItemDevelopInventoryScrollView.UpdateSelectList(itemID, UISlot.UISlotType.ITEM, false);
                        UpdateUI();
                    }
                }
            }
        }
    }
}
