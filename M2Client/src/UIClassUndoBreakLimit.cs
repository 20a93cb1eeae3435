/*
 * Runs the "undo break limit" develop flow for NPC classes. The inventory lists only NPCs whose
 * class data allows FEED_FOR_EXP, and clicking one makes it the target. UpdateUI then checks the
 * stone count and the resulting NPC count to enable the button. The click handler checks currency,
 * sends the request and logs the consumption. The batched answer dispatches to two handlers:
 * storage inserts add reward entries to mRewardList, and a success answer queues a cutscene that
 * holds that list and, when finished, clears it and ends the develop step.
 */
using System.Collections.Generic;

using UnityEngine;

using M2Client;
using SytaVia;
using M2Network;

using M2Share.Packet.CGPacket;
using M2;
using NpcClassData = M2Client.NpcClassData;
public class UIClassUndoBreakLimit : UIBaseDevelopClass
{
    /// <summary>
    /// Collects NPCs granted by storage-insert answers. The cutscene receives this same list
    /// object, so inserts handled in the same answer batch still reach it; its callback replaces
    /// the list so the next request starts empty.
    /// </summary>
    List<IRewardData> mRewardList = new List<IRewardData>();

    /// <summary>
    /// Opens with npcDbId preselected as the target. Only NPCs whose FEED_FOR_EXP reads true are
    /// offered. When mNoDevelop is set, the button is disabled and UpdateUI is skipped.
    /// </summary>
    public override void DevelopClass(M2.M2Int64 npcDbId)
    {
        mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_UNDO_BREAK_LIMIT_FEED);

        base.DevelopClass(npcDbId);
        mPageClassDevelop.DevelopInfo.GuideBtn.onClick = OnClickShoutCutButton;
        List<M2Int64, UISlot.UISlotType> classList = new List<M2Int64, UISlot.UISlotType>();
        foreach (KeyValuePair<M2Int64, NpcClassData> npcData in Player.Instance.NpcDic)
        {
            NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.Value.ClassId);

            if (StringExt.ToBool(npcClassData.FEED_FOR_EXP) == false)
                continue;

            classList.Add(npcData.Key, UISlot.UISlotType.NPC);
        }
        CheckInventoryDimmdState();
        mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Clear();
        mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList.Add(npcDbId, UISlot.UISlotType.NPC);
        mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(classList, null, OnClickTargetClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);
        if (mNoDevelop)
        {
            GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);
            return;
        }
        UpdateUI();

    }
    


    /// <summary>
    /// Resets to the no-target state with the same filtered NPC list but no preselection, and
    /// disables the action button until a target is chosen.
    /// </summary>
    public override void EmptyClass()
    {
       

        mPageClassDevelop.ClassDevelopInventoryScrollView.SetInventoryType(UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_UNDO_BREAK_LIMIT_TARGET);
        base.EmptyClass();
        List<M2Int64, UISlot.UISlotType> classList = new List<M2Int64, UISlot.UISlotType>();
        foreach (KeyValuePair<M2Int64, NpcClassData> npcData in Player.Instance.NpcDic)
        {
            NPC_Class_Data npcClassData = M2TableDB.NPC_Class.GetDataByID(npcData.Value.ClassId);

            if (StringExt.ToBool(npcClassData.FEED_FOR_EXP) == false)
                continue;

            classList.Add(npcData.Key, UISlot.UISlotType.NPC);
        }
        CheckInventoryDimmdState();
        mPageClassDevelop.ClassDevelopInventoryScrollView.Initialize(classList, null, OnClickTargetClass, null, IsFeedEnable, CONTENT_SORT_TYPE.NPC_DEVELOP);

        GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, false, true);

        
    }

    
    /// <summary>
    /// Clicking the current target clears it. Clicking another NPC first resets through EmptyClass,
    /// so no state from the previous target remains, then sets the new target and refreshes.
    /// </summary>
    public override void OnClickTargetClass(M2Int64 ClassDbId, UISlot.UISlotType type)
    {
        List<M2Int64, UISlot.UISlotType> mPreSelectClassList = mPageClassDevelop.ClassDevelopInventoryScrollView.SelectClassList;

        if (mPageClassDevelop.DevelopInfo.TargetSlot.Key == (long)ClassDbId)
        {
            EmptyClass();
            return;
        }
        
        EmptyClass();

        mPageClassDevelop.SetTargetClass(ClassDbId);

        
        UpdateUI();
    }

    /// <summary>
    /// Rebinds the button and feed slot on every call. The cost checks run only once a target is
    /// set (TargetSlot.Key not 0).
    /// </summary>
    public void UpdateUI()
    {
        mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener.onClick = OnClickUndoBreakLimit;
        Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.CLASS_UNDO_BREAK_LIMIT_STONE);
        mPageClassDevelop.DevelopInfo.SetFeedSlot(itemData);

        if (mPageClassDevelop.DevelopInfo.TargetSlot.Key != 0)
        {
            mPageClassDevelop.DevelopInfo.classUndoBreakLimitInfo.SetUndoBreakLimit(mNpcClassData);

            int currentItemCount = Player.Instance.GetAsset(ItemCategory.CLASS_UNDO_BREAK_LIMIT_STONE);
            int requiredItemCount = GClassHelper.GetNpcUndoBreakLimitRequireItemCost(mNpcClassData);
            bool developEnable = true;

            // With 2 stones against 3 required, the count turns red, the guide text appears and
            // the button is disabled; with 3 or more it stays enabled.
            if (currentItemCount >= requiredItemCount)
            {
                mPageClassDevelop.DevelopInfo.FeedItemNameOrCount.text = M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, currentItemCount, requiredItemCount);
                mPageClassDevelop.DevelopInfo.classUndoBreakLimitInfo.gameObject.SetActive(true);
            }
            else
            {
                mPageClassDevelop.DevelopInfo.GuideLabel.gameObject.SetActive(true);
                mPageClassDevelop.DevelopInfo.GuideBtn.SafeSetActive(IsGuideButtonActive());
                mPageClassDevelop.DevelopInfo.FeedItemNameOrCount.text = GUIHelper.GetColoredString(M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_FEED_ITEM_COUNT, currentItemCount, requiredItemCount), Color.red);
                developEnable = false;
                mPageClassDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.PAGE_CLASS_UNDO_BREAKLIMIT_SKILLUP_STONE_ENOUGH, StringType.UI);
            }

            // A target that would return no NPCs also disables the button, even when enough stones
            // are held.
            if (GClassHelper.GetNpcUndoBreakLimitAcquireNpcNum(mNpcClassData) == 0)
            {
                developEnable = false;
            }

            // The button shows the CASH price from GClassHelper; the enable state computed above
            // is applied after it.
            mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.SetValue(ItemCategory.CASH, GClassHelper.GetNpcUndoBreakLimitRubitCost(mNpcClassData), true);
            GUIHelper.UpdateButtonEnable(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.EventListener, developEnable, true);
        }


    }

    public bool IsGuideButtonActive()
    {
        // The guide shortcut is shown only when the shared config sets a shortcut type other than
        // NONE.
        return M2SharedConfig.Instance.CLASS_UNDO_BREAK_LIMIT_SHORTCUT != QuestShortcutType.NONE;
    }

    public void OnClickShoutCutButton(GameObject obj)
    {
        GQuestHelper.QuestShortcut(M2SharedConfig.Instance.CLASS_UNDO_BREAK_LIMIT_SHORTCUT);
    }




    public void OnClickUndoBreakLimit(GameObject obj)
    {

        // Stops before sending when the player lacks the amount of the currency currently shown on
        // the button.
        if (Player.Instance.CheckGoods(mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point.CurrentType, mPageClassDevelop.DevelopInfo.OneBtnGoodsPoint.Point.GetValueAmount(), true) == false)
        {
            return;
        }

        CGNpcUndoBreakLimitReqPacket packet = new CGNpcUndoBreakLimitReqPacket();
        packet.NpcId = mNpcClassData.DbId;

        GGameServer.Instance.Send(packet, HandlePacket);
        // Counted before the answer arrives; a failed answer removes this increment in
        // UndoBreakLimitAnsPacketHandler.
        Player.Instance.ReserveShopCondAccumulate(AccumulateType.FAILED_DEVELOP_BREAK_LIMIT);

        string npcName = M2TableDB.Character.GetDataByID((int)mNpcClassData.CharacterTableId).NAME;

        // The consumption is logged under the NPC's character name with a count of 1.
        SDKBinderManager.Instance.CurrentBinder.PrepareGameItemConsumption(npcName, 1, AssetUpdateReason.LOGGING_ASSET_REASON_DEVELOP_UNDO_BREAK_LIMIT);
    }
    /// <summary>
    /// The answer arrives as a batch of results handled in order. Only the undo-break-limit and
    /// storage-insert answers are acted on; other ids in the batch are ignored.
    /// </summary>
    private void HandlePacket(RecvedPacketMessage recvedPacket)
    {
        GCRequestAnsPacket perParseProcResult = recvedPacket.RecvedPacket as GCRequestAnsPacket;

        for (int i = 0; i < perParseProcResult.ResultList.Count; ++i)
        {
            PacketBase packet = perParseProcResult.ResultList[i];
            switch (packet.PacketId)
            {    
                case (int)CGPacketId.GC_NpcUndoBreakLimitAnsPacketId:
                    UndoBreakLimitAnsPacketHandler(packet);
                    break;                      
                case (int)CGPacketId.GC_InsertNpcStorageAnsPacketId:
                    InsertNpcStorageAnsPacketHandler(packet);
                    break;
            }
        }


    }
    
    private void UndoBreakLimitAnsPacketHandler(PacketBase recvedPacket)
    {
        GCNpcUndoBreakLimitAnsPacket packet = recvedPacket as GCNpcUndoBreakLimitAnsPacket;

        if (packet.ErrorCode == ContentsErrorCode.SUCCESS)
        {
            Item_Data itemData = GItemHelper.GetFirstItemTableDataByCategory(ItemCategory.CLASS_UNDO_BREAK_LIMIT_STONE);
            // The callback runs once the cutscene ends: it swaps in an empty reward list and
            // finishes the develop step through DevelopEndTargetItem.
            CutSceneUndoBreakLimit.CutSceneData cutSceneData = new CutSceneUndoBreakLimit.CutSceneData(() =>
            {
                mRewardList = new List<IRewardData>();
                this.DevelopEndTargetItem();
            }, mNpcClassData, itemData, mRewardList);
            cutSceneData.SetContinuousCutSceneImmedeately(true);
            NotifyMgr.Instance.AddNotifyData(cutSceneData);

            NotifyMgr.Instance.UpdateImmedeately();
        }
        else
        {
            Player.Instance.RemoveCondAccumulateIncrement(AccumulateType.FAILED_DEVELOP_BREAK_LIMIT);
        }
    }

    /// <summary>
    /// Each insert answer adds one NPC reward with a count of 1, keyed by the new storage id.
    /// </summary>
    private void InsertNpcStorageAnsPacketHandler(PacketBase recvedPacket)
    {
        GCInsertNpcStorageAnsPacket packet = recvedPacket as GCInsertNpcStorageAnsPacket;
        
        int countParam = 1;
        RewardNpcItemData rewardData = new RewardNpcItemData(packet.NpcStorageId, countParam, true);
        mRewardList.Add(rewardData);

    }
}
