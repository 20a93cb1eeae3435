/*
 * Runs the grade-up screen of the item-development page: picking a target equipment item, showing
 * the stone requirement and gold-style cost, checking the conditions, sending the upgrade request
 * and playing a cutscene when it succeeds. EmptyItem lists eligible equipment as targets,
 * OnClickTargetEquipItem resets and then sets a target, and UpdateUI fills the feed slot, labels
 * and cost and binds the grade-up button to OnClickGradeUp. OnClickGradeUp validates, stores the
 * pre-upgrade item and the feed list in fields, and sends the request with HandlePacket as its
 * callback. The response handler builds the cutscene from those stored fields. Stone names, stone
 * counts and costs are all read from the per-equip-type table arrays at index Grade - 1.
 */
using SytaVia;
using M2Client;
using M2Network;
using M2;
using EquipItem = M2Client.EquipItem;

public class UIItemGradeUp : UIBaseDevelopItem
{
    /// <summary>
    /// Pre-upgrade item, set in OnClickGradeUp before the request is sent; the response handler,
    /// which runs later, passes it to the cutscene as the item's state before the upgrade.
    /// </summary>
    private EquipItem mCutsceneEquipData;
    /// <summary>
    /// The feed item's data repeated once per required stone; it is cleared and refilled on every
    /// grade-up click, then handed to the cutscene.
    /// </summary>
    private System.Collections.Generic.List<Item_Data> mCutsceneFeedItems = new System.Collections.Generic.List<Item_Data>();

    public UIItemGradeUp()
    {
    }

    /// <summary>
    /// Puts the inventory into feed mode with the given item preselected as the target; EmptyItem
    /// is the counterpart that puts it back into target-choosing mode.
    /// </summary>
    public override void DevelopItem(M2Int64 equipItemDbId)
    {
        this.mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_FEED);
        base.DevelopItem(equipItemDbId);
        this.mPageItemDevelop.DevelopInfo.GuideBtn.onClick = new UIEventListener.VoidDelegate(this.OnClickShoutCutButton);
        System.Collections.Generic.List<M2Int64> itemDbIds = new System.Collections.Generic.List<M2Int64>();
        System.Collections.Generic.Dictionary<M2Int64, EquipItem> equips = Player.Instance.Equips;
        System.Collections.Generic.Dictionary<M2Int64, EquipItem>.Enumerator enumerator = equips.GetEnumerator();
        while (enumerator.MoveNext())
        {
            EquipItem equipItem = enumerator.Current.Value;
            // Only equipment that passes the development check is listed; the list is rebuilt from
            // Player.Instance.Equips on each call.
            if (GItemHelper.IsEnableDevelopItem(equipItem, null))
            {
                itemDbIds.Add(equipItem.EquipItemDbId);
            }
        }
        this.CheckInventoryDimmdState();
        // Resets the selection so that only the chosen target shows as selected.
        this.mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList.Clear();
        this.mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList.Add(equipItemDbId, UISlot.UISlotType.EQUIP_ITEM);
        // Adding a selection is gated by IsFeedEnable here, whereas EmptyItem passes
        // IsTargetEquipItemEmpty.
        this.mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(itemDbIds, null, new System.Action<M2Int64>(this.OnClickTargetEquipItem), null, new UIItemDevelopInventory.IsSelectAddEnableDelegate(this.IsFeedEnable), CONTENT_SORT_TYPE.ITEM_DEVELOP);
        // When development is blocked, the button is disabled and UpdateUI is skipped, so the feed
        // slot, labels and cost are not refreshed.
        if (this.mNoDevelop)
        {
            GUIHelper.UpdateButtonEnable(this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
            return;
        }
        this.UpdateUI();
    }

    public override void EmptyItem()
    {
        this.mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_TARGET);
        base.EmptyItem();
        System.Collections.Generic.List<M2Int64> itemDbIds = new System.Collections.Generic.List<M2Int64>();
        System.Collections.Generic.Dictionary<M2Int64, EquipItem> equips = Player.Instance.Equips;
        System.Collections.Generic.Dictionary<M2Int64, EquipItem>.Enumerator enumerator = equips.GetEnumerator();
        while (enumerator.MoveNext())
        {
            EquipItem equipItem = enumerator.Current.Value;
            if (GItemHelper.IsEnableDevelopItem(equipItem, null))
            {
                itemDbIds.Add(equipItem.EquipItemDbId);
            }
        }
        this.CheckInventoryDimmdState();
        this.mPageItemDevelop.ItemDevelopInventoryScrollView.Initialize(itemDbIds, null, new System.Action<M2Int64>(this.OnClickTargetEquipItem), null, new UIItemDevelopInventory.IsSelectAddEnableDelegate(this.mPageItemDevelop.IsTargetEquipItemEmpty), CONTENT_SORT_TYPE.ITEM_DEVELOP);
        GUIHelper.UpdateButtonEnable(this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
    }

    /// <summary>
    /// Returns true only when a target exists, its Grade is below its own MaxGrade, the goods check
    /// passes without a dialog, its Level has reached the maximum for its grade, and enough stones
    /// are owned. Unlike CheckItemGradeUp, it checks stones and never shows a dialog.
    /// </summary>
    public bool AvailableGradeUp()
    {
        UIPoint point = this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point;
        if (this.mEquipItemData == null)
        {
            return false;
        }
        if (this.mEquipItemData.MaxGrade <= this.mEquipItemData.Grade)
        {
            return false;
        }
        if (!Player.Instance.CheckGoods(point.CurrentType, point.GetValueAmount(), false))
        {
            return false;
        }
        if (this.mEquipItemData.Level < GM2DefineValue.GetMaxItemLevel(this.mEquipItemData.Grade))
        {
            return false;
        }
        Item_Grade_Up_Data gradeUpData = M2TableDB.Item_Grade_Up.GetDataByEQUIP_TYPE(this.mEquipItemData.EquipType.ToString());
        // Grade 1 reads index 0, grade 2 reads index 1, and so on; the stone name below uses the
        // same index.
        int stoneCount = gradeUpData.GRADE_UP_STONE_COUNT_G[this.mEquipItemData.Grade - 1];
        Item_Data stoneData = M2TableDB.Item.GetDataByNAME(gradeUpData.GRADE_UP_STONE_G[this.mEquipItemData.Grade - 1]);
        int ownedCount = Player.Instance.GetAsset(stoneData.ID);
        if (stoneCount > ownedCount)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Passes showDialog on to CheckGoods and uses it to gate the level dialog. It does not count
    /// stones; stone shortage is handled by UpdateUI disabling the button and by AvailableGradeUp
    /// and IsFeedCountEnable.
    /// </summary>
    public bool CheckItemGradeUp(bool showDialog = false)
    {
        if (this.mEquipItemData == null)
        {
            return false;
        }
        if (!Player.Instance.CheckGoods(this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount(), showDialog))
        {
            return false;
        }
        if (this.mEquipItemData.Level < GM2DefineValue.GetMaxItemLevel(this.mEquipItemData.Grade))
        {
            if (showDialog)
            {
                // The dialog shows the maximum level for the current grade, the level the item
                // must reach first.
                NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputStringFormat(M2StrID.ITEM_DEVELOP_GRADEUP_RESTRICTION_1, new object[] { GM2DefineValue.GetMaxItemLevel(this.mEquipItemData.Grade) }), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true));
            }
            return false;
        }
        // Compares against the shared configuration's maximum grade, not the item's own MaxGrade
        // as AvailableGradeUp does.
        if (this.mEquipItemData.Grade == M2SharedConfig.Instance.MAX_ITEM_GRADE)
        {
            NotifyMgr.Instance.AddNotifyData(new SystemDialogData(M2Util.OutputString(M2StrID.ITEM_DEVELOP_GRADEUP_RESTRICTION_3, StringType.UI, true), DialogButtonType.ONE_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY, null, null, NotifyType.SYSTEM_DIALOG, 0, false, true));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Treats the feed slot key as an item ID; a key of zero or below means no feed item is set,
    /// giving false.
    /// </summary>
    public bool IsFeedCountEnable()
    {
        if (this.mPageItemDevelop.DevelopInfo.FeedSlot.Key <= 0L)
        {
            return false;
        }
        if (this.mEquipItemData == null)
        {
            return false;
        }
        Item_Grade_Up_Data gradeUpData = M2TableDB.Item_Grade_Up.GetDataByEQUIP_TYPE(this.mEquipItemData.EquipType.ToString());
        int stoneCount = gradeUpData.GRADE_UP_STONE_COUNT_G[this.mEquipItemData.Grade - 1];
        int ownedCount = Player.Instance.GetAsset((int)this.mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        return stoneCount <= ownedCount;
    }

    /// <summary>
    /// The response carries a list of results; only those whose PacketId is 0x80a are passed to the
    /// upgrade handler, and the rest are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        M2Share.Packet.CGPacket.GCRequestAnsPacket ansPacket = recvedPacket.RecvedPacket as M2Share.Packet.CGPacket.GCRequestAnsPacket;
        for (int i = 0; i < ansPacket.ResultList.Count; i++)
        {
            PacketBase result = ansPacket.ResultList[i];
            if (result.PacketId != 0x80a)
            {
                continue;
            }
            this.UpgradeEquipGradeAnsPacketHandler(result);
        }
    }

    /// <summary>
    /// The guide button is shown only when a quest shortcut is configured for grade-up.
    /// </summary>
    public bool IsGuideButtonActive()
    {
        return M2SharedConfig.Instance.ITEM_GRADE_UP_SHORTCUT != QuestShortcutType.NONE;
    }

    public void OnClickGradeUp(UnityEngine.GameObject obj)
    {
        if (!this.CheckItemGradeUp(true))
        {
            return;
        }
        // Example: at grade 2 with GRADE_UP_STONE_COUNT_G[1] equal to 3, the cutscene list ends up
        // holding the feed item's data three times.
        Item_Grade_Up_Data gradeUpData = M2TableDB.Item_Grade_Up.GetDataByEQUIP_TYPE(this.mEquipItemData.EquipType.ToString());
        int stoneCount = gradeUpData.GRADE_UP_STONE_COUNT_G[this.mEquipItemData.Grade - 1];
        this.mCutsceneFeedItems.Clear();
        // The feed slot key was set to the required stone by UpdateUI's SetFeedSlot call.
        Item_Data feedData = M2TableDB.Item.GetDataByID((int)this.mPageItemDevelop.DevelopInfo.FeedSlot.Key);
        for (int i = 0; i < stoneCount; i++)
        {
            this.mCutsceneFeedItems.Add(feedData);
        }
        this.mCutsceneEquipData = this.mEquipItemData;
        M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket reqPacket = new M2Share.Packet.CGPacket.CGUpgradeEquipGradeReqPacket();
        reqPacket.ItemId = (long)this.mEquipItemData.EquipItemDbId;
        // HandlePacket receives the server's answer once it arrives.
        GGameServer.Instance.Send(reqPacket, new System.Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
        // The consumption report takes both the stone and the count from the current grade's
        // entry.
        string stoneName = M2TableDB.Item.GetDataByNAME(gradeUpData.GRADE_UP_STONE_G[this.mEquipItemData.Grade - 1]).NAME;
        SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(stoneName, stoneCount, (AssetUpdateReason)421);
    }

    public void OnClickShoutCutButton(UnityEngine.GameObject obj)
    {
        GQuestHelper.QuestShortcut(M2SharedConfig.Instance.ITEM_GRADE_UP_SHORTCUT);
    }

    /// <summary>
    /// Clicking the current target again clears it. Clicking another item clears the page first,
    /// then sets the new target and refreshes.
    /// </summary>
    public override void OnClickTargetEquipItem(M2Int64 itemDbId)
    {
        if (this.mPageItemDevelop.DevelopInfo.TargetSlot.Key == (long)itemDbId)
        {
            this.EmptyItem();
            return;
        }
        this.EmptyItem();
        this.mPageItemDevelop.SetEquipItem(itemDbId);
        this.UpdateUI();
    }

    /// <summary>
    /// Dereferences mEquipItemData without a null check, so it must run only after a target is set.
    /// Each call rebinds the grade-up button's click handler.
    /// </summary>
    public void UpdateUI()
    {
        UIItemDevelopStat itemDevelopStat = this.mPageItemDevelop.DevelopInfo.ItemDevelopStat;
        UILabel feedCountLabel = this.mPageItemDevelop.DevelopInfo.FeedItemNameOrCount;
        UILabel guideLabel = this.mPageItemDevelop.DevelopInfo.GuideLabel;
        UIPoint point = this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.Point;
        UIEventListener gradeUpListener = this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener;
        UIEventListener guideButton = this.mPageItemDevelop.DevelopInfo.GuideBtn;
        UIGoodsPointButton goodsPointButton = this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint;
        gradeUpListener.onClick = new UIEventListener.VoidDelegate(this.OnClickGradeUp);
        Item_Grade_Up_Data gradeUpData = M2TableDB.Item_Grade_Up.GetDataByEQUIP_TYPE(this.mEquipItemData.EquipType.ToString());
        Item_Data stoneData = M2TableDB.Item.GetDataByNAME(gradeUpData.GRADE_UP_STONE_G[this.mEquipItemData.Grade - 1]);
        int ownedCount = Player.Instance.GetAsset(stoneData.ID);
        // Placing the stone in the feed slot is what IsFeedCountEnable and OnClickGradeUp later
        // read through FeedSlot.Key.
        this.mPageItemDevelop.DevelopInfo.SetFeedSlot(stoneData, false);
        int stoneCount = gradeUpData.GRADE_UP_STONE_COUNT_G[this.mEquipItemData.Grade - 1];
        // The label is formatted with the owned count first and the required count second.
        feedCountLabel.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, new object[] { ownedCount, stoneCount });
        // Example: owning 2 of 3 required stones turns the label red, shows the shortage guide
        // (plus the shortcut button when configured), hides the stat panel and disables the
        // button.
        if (ownedCount < stoneCount)
        {
            GUIHelper.UpdateLabelColor(feedCountLabel, UnityEngine.Color.red);
            guideLabel.text = M2Util.OutputString(M2StrID.PAGE_ITEM_NOT_ENOUGH_GRADEUP, StringType.UI, true);
            guideLabel.gameObject.SetActive(true);
            guideButton.gameObject.SetActive(this.IsGuideButtonActive());
            itemDevelopStat.gameObject.SetActive(false);
            GUIHelper.UpdateButtonEnable(this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
        }
        else
        {
            // With enough stones, the button is enabled unless contents are locked.
            GUIHelper.UpdateButtonEnable(this.mPageItemDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, !this.mContentsLock, true);
        }
        itemDevelopStat.Initialize(this.mEquipItemData, UIItemDevelopStat.ITEM_DEVELOP_TYPE.GRADEUP, 1, 0, 0);
        int cost = gradeUpData.GRADE_UP_COST_G[this.mEquipItemData.Grade - 1];
        // The table cost is passed through the operation-event calculation. The flag given to
        // SetValue is true only when that changed the price, for example a table cost of 1000
        // shown as 800.
        int eventCost = Player.Instance.GetOperationEventCalculatedValue((OperationEventType)411, cost, null);
        point.SetValue((ItemCategory)4, (long)eventCost, true, eventCost != cost, false);
        bool indicatorEnabled = IndicatorMgr.Instance.IsItemDevelopGradeUpEnable((long)this.mEquipItemData.EquipItemDbId);
        goodsPointButton.SetIndicator(indicatorEnabled);
    }

    private void UpgradeEquipGradeAnsPacketHandler(PacketBase recvedPacket)
    {
        M2Share.Packet.CGPacket.GCUpgradeEquipGradeAnsPacket packet = recvedPacket as M2Share.Packet.CGPacket.GCUpgradeEquipGradeAnsPacket;
        // A nonzero error code does nothing here, which leaves the page and the stored cutscene
        // fields as they are.
        if (packet.ErrorCode == 0)
        {
            Player.Instance.ReserveShopCondAccumulate(new AccumulateType[] { (AccumulateType)19 });
            // The cutscene compares the stored pre-upgrade item with the item now held by Player,
            // shows the stored feed list, and re-initializes the page with the returned item ID
            // when it finishes.
            CutSceneItemDevelop.CutSceneData cutSceneData = new CutSceneItemDevelop.CutSceneData(CutSceneItemDevelop.ITEM_DEVELOP_TYPE.GRADEUP, new System.Action(() => this.Initialize((M2Int64)packet.ItemId)), this.mCutsceneEquipData, Player.Instance.GetEquipDataByEquipItemDbId(packet.ItemId), null, this.mCutsceneFeedItems);
            cutSceneData.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(cutSceneData);
            // Processes the notify queue at once so the cutscene starts without waiting;
            // DevelopEndTargetItem then runs after it has been queued.
            NotifyMgr.Instance.UpdateImmedeately();
            this.DevelopEndTargetItem();
        }
    }
}
