/*
 * Drives target and feed selection for an item development page, bound through SetPageItemDevelop,
 * which must run before Initialize because every other method reaches the page through
 * mPageItemDevelop. Initialize either fills the target through DevelopItem or clears it through
 * EmptyItem, and both reset the target slot's click handler. DevelopItem hands CheckNoDevelop to
 * the info panel. CheckNoDevelop sets mNoDevelop and a guide message when the target fails the
 * current inventory mode's limits, and CheckContentsLock sets mContentsLock from that mode's
 * content lock. CheckInventoryDimmdState combines the two flags to dim the inventory, and
 * subclasses override the virtual hooks for each development type.
 */
using M2;
public class UIBaseDevelopItem : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Page that owns the inventory scroll view and the info panel; it stays null until
    /// SetPageItemDevelop runs.
    /// </summary>
    protected PageItemDevelop mPageItemDevelop;
    /// <summary>
    /// Equipment chosen as the development target; null means no target, which makes
    /// OnClickFeedSlot and CheckNoDevelop return early.
    /// </summary>
    protected M2Client.EquipItem mEquipItemData;
    protected UIEventListener mFeedItemListener;
    /// <summary>
    /// True when CheckContentsLock finds the current mode's content in any state but UNLOCK; it
    /// blocks OnClickFeedSlot and dims the inventory.
    /// </summary>
    protected bool mContentsLock = false;
    /// <summary>
    /// Result of the last CheckNoDevelop call; EmptyItem resets it to false.
    /// </summary>
    protected bool mNoDevelop = false;

    public void SetPageItemDevelop(PageItemDevelop page)
    {
        mPageItemDevelop = page;
    }

    public virtual void Initialize(M2Int64 equipItemDbId)
    {
        // A db id of 0 means no target, so the empty layout is shown; the feed slot handler is
        // wired in either case.
        if (equipItemDbId != 0) DevelopItem(equipItemDbId);
        else EmptyItem();

        mPageItemDevelop.DevelopInfo.FeedSlot.Listener.onClick = OnClickFeedSlot;
    }

    public virtual void DevelopItem(M2Int64 equipItemDbId)
    {
        // The target is looked up among the player's equipment by db id before the compare item
        // and the target slot use it.
        mEquipItemData = Player.Instance.GetEquipDataByEquipItemDbId(equipItemDbId);
        mPageItemDevelop.ItemDevelopInventoryScrollView.SetCompareItem(mEquipItemData);
        // mEquipItemData is assigned first, so CheckNoDevelop sees this target whenever the panel
        // runs it.
        mPageItemDevelop.DevelopInfo.SetTargetSlot(equipItemDbId, CheckNoDevelop);
        // Clicking the filled target slot removes the target; EmptyItem then clears this handler
        // again.
        mPageItemDevelop.DevelopInfo.TargetSlot.Listener.onClick = (obj) => {
            EmptyItem();
        };
    }

    public virtual void EmptyItem()
    {
        // Both state fields are reset so a restriction result from the previous target does not
        // carry over.
        mNoDevelop = false;
        mEquipItemData = null;

        mPageItemDevelop.EquipItemClear();
        mPageItemDevelop.DevelopInfo.Initalize(UIDevelopInfo.TabType.NONE);
        mPageItemDevelop.DevelopInfo.SetEmptyItemContents();
        // Removing the handler stops a click on the empty target slot from running EmptyItem
        // again.
        mPageItemDevelop.DevelopInfo.TargetSlot.Listener.onClick = null;
    }

    /// <summary>
    /// 아이템 강화
    /// </summary>
    public virtual void OnClickTargetEquipItem(M2Int64 itemDbId)
    {
        // The base version only passes the chosen item to the page as the new target.
        mPageItemDevelop.SetEquipItem(itemDbId);
    }

    /// <summary>
    /// 레벨 강화 - 장비, 특성에 사용하지 않음
    /// </summary>
    public virtual void OnClickFeedEquipItem(M2Int64 itemDbId)
    {
        return;
    }

    /// <summary>
    /// 레벨 강화 - 재료 아이템에 사용하지 않음
    /// </summary>
    public virtual void OnClickFeedItem(M2Int itemID)
    {
        return;
    }

    /// <summary>
    /// 레벨 강화 - 슬롯에 선택한 장비, 아이템을 추가
    /// </summary>
    public virtual void OnClickFeedSlot(UnityEngine.GameObject obj)
    {
        // Without a target there is nothing to feed, so clicks on the feed slot are ignored.
        if (mEquipItemData == null) return;

        var inventoryType = mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType;
        // In the grade-up and power-up feed modes, and while the content is locked, a feed slot
        // click does nothing.
        if (inventoryType == UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_FEED ||
            inventoryType == UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_FEED ||
            mContentsLock)
        {
            return;
        }
        // The last entry of this list, read below, picks what the feed slot shows next.
        var tempSelectList = mPageItemDevelop.ItemDevelopInventoryScrollView.SelectItemList;
        var slot = obj.SafeGetComponent<UISlot>();
        //차원의 파편 제외
        if (slot.SlotType == UISlot.UISlotType.ITEM)
        {
            SytaVia.ItemCategory itemCategory = SytaVia.ItemCategory.NONE;
            // For item slots the key is looked up as an item table id; hole pieces, holes and rune
            // stones end the click here. If the category lookup fails, the click carries on.
            if (GItemHelper.TryGetItemCategoryById((int)slot.Key, out itemCategory)) {
                //넣을 수 없다.
                switch (itemCategory) {
                    case SytaVia.ItemCategory.HOLE_PIECE:
                    case SytaVia.ItemCategory.HOLE:
                    case SytaVia.ItemCategory.RUNE_STONE:
                        return;
                }
            }
        }
        // Only a key that the inventory reports as selected is passed to UpdateSelectList; any
        // other key goes straight to the feed slot refresh.
        if (mPageItemDevelop.ItemDevelopInventoryScrollView.IsSelectKey(slot.Key, slot.SlotType))
        {
            mPageItemDevelop.ItemDevelopInventoryScrollView.UpdateSelectList(slot.Key, slot.SlotType, false, true);
        }

        // The feed slot shows the last selection: item entries are resolved through the item table
        // by id, and other slot types pass their key directly. With no selection, the develop info
        // is reset and the feed slot is emptied.
        if (tempSelectList.Count != 0)
        {
            var keyValue = tempSelectList[tempSelectList.Count - 1];
            if (keyValue.Value == UISlot.UISlotType.ITEM)
            {
                var itemData = M2TableDB.Item.GetDataByID((int)(long)tempSelectList[tempSelectList.Count-1].Key);
                mPageItemDevelop.DevelopInfo.SetFeedSlot(itemData, true);
            }
            else
                mPageItemDevelop.DevelopInfo.SetFeedSlot(tempSelectList[tempSelectList.Count - 1].Key);

        }
        else
        {
            mPageItemDevelop.InitDevelopItemInfo(true);
            mPageItemDevelop.DevelopInfo.FeedSlotClear();
        }
        
    }

    /// <summary>
    /// Both end hooks reset the develop info with false; only this one also empties the feed slot.
    /// </summary>
    public virtual void DevelopEndTargetItem()
    {
        mPageItemDevelop.InitDevelopItemInfo(false);
        mPageItemDevelop.DevelopInfo.FeedSlotClear();
    }

    public virtual void DevelopEndNoClearFeedSlot()
    {
        mPageItemDevelop.InitDevelopItemInfo(false);
    }

    public virtual bool IsFeedEnable()
    {
        // The base version always allows feeding, and subclasses may override it to refuse.
        return true;
    }

    public virtual void StopDevelopCutScene()
    {

    }
    
    /// <summary>
    /// Each target and feed pair of modes maps to one content lock. Modes not listed here, such as
    /// the all-dimmed state, leave mContentsLock at its last value.
    /// </summary>
    public void CheckContentsLock()
    {
        switch (mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType)
        {
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED:
                mContentsLock = GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.ITEM_LEVEL_UP, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_FEED:
                mContentsLock = GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.ITEM_GRADE_UP, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED:
                mContentsLock = GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.ITEM_BREAK_LIMIT, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_FEED:
                mContentsLock = GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.ITEM_CHANGE_RARITY, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_FEED:
                mContentsLock = GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.ITEM_POWER_UP, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_FEED:
                mContentsLock = GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.ITEM_CHANGE_SET_OPTION, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_TARGET:
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_FEED:
                mContentsLock = GContentLockHelper.ShowContentsLockDialog_ErrorMsg(SytaVia.ContentsLock.ITEM_COMPOSE, false) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK;
                break;
        }
    }

    /// <summary>
    /// Resets mNoDevelop on every call; in the current mode it then sets the flag and writes a
    /// guide label when the target fails a limit. The result is returned and also kept for
    /// CheckInventoryDimmdState, and with no target the result is false.
    /// </summary>
    public bool CheckNoDevelop()
    {
        mNoDevelop = false;

        if (mEquipItemData == null) return mNoDevelop;

        var inventoryType = mPageItemDevelop.ItemDevelopInventoryScrollView.InventoryType;
        switch (inventoryType)
        {
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_TARGET:
                //레벨강화 대상 선택 (레벨제한)
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_LEVELUP_FEED:
                //레벨강화 재료 선택 (레벨제한)
                if ((int)mEquipItemData.Level >= GM2DefineValue.GetMaxItemLevel(mEquipItemData.Grade) && (int)mEquipItemData.Grade >= (int)mEquipItemData.MaxGrade) 
                {
                    mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_LEVEL_UP_RESTRICTION_4, StringType.UI, true);
                    mNoDevelop = true;
                }
                else if ((int)mEquipItemData.Level >= GM2DefineValue.GetMaxItemLevel(mEquipItemData.Grade))
                {
                    mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_LEVEL_UP_RESTRICTION_2, StringType.UI, true);
                    mNoDevelop = true;
                }
                else if (GItemHelper.IsNotEquipItemDevelopItemType(mEquipItemData.EquipType))
                {
                    mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_LEVEL_UP_RESTRICTION_1, StringType.UI, true);
                    mNoDevelop = true;
                }
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_TARGET:
                //등급강화 대상 선택 (등급제한)
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_GRADEUP_FEED:
                //등급강화 재료 선택 (등급제한)
                if ((int)mEquipItemData.GetGrade() >= (int)mEquipItemData.MaxGrade)
                {
                    mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_GRADEUP_RESTRICTION_3, StringType.UI, true);
                    mNoDevelop = true;
                }
                else if ((int)mEquipItemData.Level < GM2DefineValue.GetMaxItemLevel(mEquipItemData.Grade))
                {
                    mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.ITEM_DEVELOP_GRADEUP_RESTRICTION_1, GM2DefineValue.GetMaxItemLevel(mEquipItemData.Grade));
                    mNoDevelop = true;
                }
                    
                break;

            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_TARGET:
                //한계돌파 대상 선택 (한계돌파 회수 제한)
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_BREAK_LIMIT_FEED:
                //한계돌파 재료 선택 (한계돌파 회수 제한)
                Item_Data itemData = M2TableDB.Item.GetDataByID((int)mEquipItemData.ItemTableId);

                // BaseGrade is the default, so a config value that is neither BASE nor APPLY still
                // looks up the break-limit row by base grade, while APPLY uses the current grade.
                int limitBreakGrade = (int)mEquipItemData.BaseGrade;
                if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.BASE)
                {
                    limitBreakGrade = (int)mEquipItemData.BaseGrade;
                }
                else if (M2SharedConfig.Instance.ITEM_LIMIT_BREAK_GRADE_TYPE == SytaVia.BreakLimitType.APPLY)
                {
                    limitBreakGrade = (int)mEquipItemData.Grade;
                }
                var itemBreakLimitData = M2TableDB.Item_Break_Limit.GetDataByGRADE(limitBreakGrade);
                // A missing item row or break-limit row returns false and shows no message.
                if (itemData == null || itemBreakLimitData == null)
                {
                    return mNoDevelop;
                }
                {
                    // A grade below the configured minimum is reported before the count check;
                    // otherwise BreakLimitCount must stay below the row's MAX_BREAK_LIMIT_COUNT.
                    if ((int)mEquipItemData.Grade < (int)M2SharedConfig.Instance.MINIMUM_BRAKE_LIMIT_ITEM_GRADE)
                    {
                        mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_BREAKLIMIT_RESTRICTION_3, StringType.UI, true);
                        mNoDevelop = true;
                    }
                    else if ((int)mEquipItemData.BreakLimitCount >= (int)itemBreakLimitData.MAX_BREAK_LIMIT_COUNT) {
                        mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_BREAKLIMIT_RESTRICTION_2, StringType.UI, true);
                        mNoDevelop = true;
                    }
                }
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_TARGET:
                //속성변경 대상 선택 (약속된 텍스트 없음)
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGERARITY_FEED:
                //속성변경 재료 선택 (약속된 텍스트 없음)
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_TARGET:
                //능력치상승 대상 선택 (등급제한)
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_POWERUP_FEED:
                //능력치상승 재료 선택 (등급제한)
                if ((int)mEquipItemData.Grade < (int)M2SharedConfig.Instance.RESTRICT_POWERUP_GRADE)
                {
                    mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputString(M2StrID.ITEM_DEVELOP_POWERUP_RESTRICTION_4, StringType.UI, true);
                    mNoDevelop = true;
                }
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_TARGET:
                //세팅변경 대상 선택 (약속된 텍스트 없음)
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_CHANGESET_FEED:
                //세팅변경 재료 선택 (약속된 텍스트 없음)
                break;
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_TARGET:
                //합성 대상 선택 (합성 가능 제거)
            case UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_COMPOSE_FEED:
                //합성 재료 선택 (합성 가능 제거)
                int currentGrade = (int)mEquipItemData.Grade;
                int itemMaxGrade = (int)mEquipItemData.MaxGrade;
                // 최대 등급의 경우 합성 불가능
                if (currentGrade >= itemMaxGrade)
                {
                    mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.ITEM_DEVELOP_COMPOSE_RESTRICTION_4, itemMaxGrade);
                    mNoDevelop = true;
                }
                else if ((int)mEquipItemData.Level < GM2DefineValue.GetMaxItemLevel(mEquipItemData.Grade))
                {
                    mPageItemDevelop.DevelopInfo.GuideLabel.text = M2Util.OutputStringFormat(M2StrID.ITEM_DEVELOP_COMPOSE_RESTRICTION_3, itemMaxGrade);
                    mNoDevelop = true;
                }

                break;
        }

        return mNoDevelop;
    }

    /// <summary>
    /// Refreshes mContentsLock but reads mNoDevelop as the last CheckNoDevelop left it, so that
    /// check must already have run for the current target. Once the mode switches to all-dimmed,
    /// both checks match none of their cases.
    /// </summary>
    public void CheckInventoryDimmdState()
    {
        CheckContentsLock();

        if (mContentsLock || mNoDevelop)
        {
            mPageItemDevelop.ItemDevelopInventoryScrollView.SetInventoryType(UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_ALL_DIMMED_STATE);
        }
    }

}
