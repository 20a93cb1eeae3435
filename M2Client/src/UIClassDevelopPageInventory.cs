/*
 * Shows the class-development inventory: Initialize takes class/slot pairs and an item-count
 * dictionary, drops classes that fail a dimming rule, splits item ids into shown and dimmed lists,
 * then sorts and sizes a recycling scroll view. Clicks go through OnClickInven, which may first
 * ask to unlock a class or to swap the kind of level-up material, then toggle the pick in
 * UpdateSelectList and notify the caller's delegates. SetInventoryType and SetCompareClass have to
 * run before Initialize, because the dimming rules read InventoryType, CompareClass and the stored
 * compare grade and level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;

public class UIClassDevelopPageInventory : MonoBehaviour
{
    /// <summary>
    /// Role of this inventory. The grade-up, compose, exchange and undo-break-limit FEED kinds keep
    /// SelectClassList across Initialize. The two PC kinds hide ContentSort and skip key sorting.
    /// </summary>
    public enum CLASS_DEVELOP_INVENTORY_TYPE
    {
        NONE = 0,
        CLASS_LEVELUP_TARGET = 1,   
        CLASS_LEVELUP_FEED = 2,     
        CLASS_GRADEUP_TARGET = 3,   
        CLASS_GRADEUP_FEED = 4, 
        CLASS_BREAK_LIMIT_TARGET = 5,   
        CLASS_BREAK_LIMIT_FEED = 6,     
        
        CLASS_COMPOSE_TARGET = 7,       
        CLASS_COMPOSE_FEED = 8,         
        CLASS_UNDO_BREAK_LIMIT_TARGET = 9,  
        CLASS_UNDO_BREAK_LIMIT_FEED = 10,   
        CLASS_EXCHANGE_TARGET = 11, 
        CLASS_EXCHANGE_FEED = 12,   
        CLASS_ALL_DIMMED_STATE = 13,

        PC_GRADEUP_TARGET = 14,   
        PC_REBIRTH_TARGET = 15,   
    }
    /// <summary>
    /// Called with the picked key and its slot type after a class or storage click is applied; for
    /// storage slots the key is the dbId taken from the class pool, not the clicked slot's key.
    /// </summary>
    public delegate void ClassAndSlotDelegate(M2Int64 key, UISlot.UISlotType type);
    /// <summary>
    /// Asked before a new pick is added; returning false blocks adding but still lets existing
    /// picks be removed.
    /// </summary>
    public delegate bool IsSelectAddEnableDelegate();
    public UIContentSort ContentSort;
    private ContentDetailSortType[] ContentSortList = null;

    public UIRecyclingContent RecyclingContent;

    [System.NonSerialized]
    public CLASS_DEVELOP_INVENTORY_TYPE InventoryType;

    [System.NonSerialized]
    public Dictionary<M2Int, M2Int> InventoryItemDic = new Dictionary<M2Int, M2Int>();          
    [System.NonSerialized]
    public List<M2Int> InventoryItemList = new List<M2Int>();           
    [System.NonSerialized]
    public List<M2Int> DimmedItemList = new List<M2Int>();              
    [System.NonSerialized]
    public List<KeyValuePair<M2Int64, UISlot.UISlotType>> InventoryClassSortList = new List<KeyValuePair<M2Int64, UISlot.UISlotType>>();
    [System.NonSerialized]
    public Dictionary<int, List<long>> NpcStorageClassCountDic = new Dictionary<int, List<long>>(); 

    [System.NonSerialized]
    public M2Client.BaseClassData CompareClass;                                                 

    [System.NonSerialized]
    public List<M2Int64, UISlot.UISlotType> SelectClassList = new List<M2Int64, UISlot.UISlotType>();     
    private IsSelectAddEnableDelegate IsSelectAddEnableAction;
    private ClassAndSlotDelegate ClassAndSlotAction;
    private Action<M2Int> ClickItemInven;

    /// <summary>
    /// Compare grade and level read only by ItemCategoryDimmedRule when it sorts items into shown
    /// and dimmed.
    /// </summary>
    private int mCompareGrade;
    private int mCompareLevel;

    /// <summary>
    /// When set, RefreshRecycling only re-sorts the existing children and leaves the scroll view
    /// size unchanged.
    /// </summary>
    private bool mResetPosition;   
    public bool ResetPosition { set { mResetPosition = value; } }

    public void Initialize(List<M2Int64, UISlot.UISlotType> inventoryClasslist, Dictionary<M2Int, M2Int> itemDic, 
        ClassAndSlotDelegate clickClassInven, Action<M2Int> clickItemInven, IsSelectAddEnableDelegate isSelectAddEnable, CONTENT_SORT_TYPE sortType = CONTENT_SORT_TYPE.NPC_DEVELOP)
    {
        InventoryItemDic.Clear();
        InventoryItemList.Clear();
        DimmedItemList.Clear();
        InventoryClassSortList.Clear();
        NpcStorageClassCountDic.Clear();

        // Each item key goes through ItemCategoryDimmedRule here, so the compare grade and level
        // must already be set.
        if(itemDic != null)
        {
            InventoryItemDic = itemDic;

            var iter = InventoryItemDic.GetEnumerator();
            while (iter.MoveNext())
            {
                ItemCategoryDimmedRule(iter.Current.Key);
            }
        }

        if (inventoryClasslist != null)
        {
            // IsDimmed is not reset per entry, so a slot type that none of the three branches
            // handles reuses the previous entry's result.
            bool IsDimmed = false;
            for (int i = 0; i < inventoryClasslist.Count; ++i)
            {
                if (inventoryClasslist[i].Value == UISlot.UISlotType.NPC)
                {
                    IsDimmed = GM2DefineValue.ClassDevelopInventoryDimmedRule(Player.Instance.GetNpcClassData(inventoryClasslist[i].Key), InventoryType, CompareClass);
                }
                else if (inventoryClasslist[i].Value == UISlot.UISlotType.NPC_STORAGE)
                {
                    M2Client.NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(inventoryClasslist[i].Key);
                    List<long> dbClassIds = Player.Instance.GetNpcStorageClassDbIdList(npcStorageData.ClassId);
                    // Each storage ClassId gets a fresh copy of the player's dbId list, so later
                    // removals from this pool leave the player's list untouched.
                    NpcStorageClassCountDic[npcStorageData.ClassId] = new List<long>(dbClassIds);

                    IsDimmed = GM2DefineValue.ClassDevelopInventoryDimmedRule(npcStorageData, InventoryType, CompareClass);
                }
                else if (inventoryClasslist[i].Value == UISlot.UISlotType.PC)
                {
                    IsDimmed = GM2DefineValue.ClassDevelopInventoryDimmedRule(
                        Player.Instance.GetPcClassDataByClassId((int)inventoryClasslist[i].Key), InventoryType, CompareClass);
                }

                if (!IsDimmed)
                {
                    InventoryClassSortList.Add(inventoryClasslist[i]);
                }
                
            }
        }

        // RefreshSortList is passed as the callback, so changing the sort control re-sorts this
        // list.
        ContentSort.Initialze(sortType, false, RefreshSortList, SORT_TYPE.DEFAULT);

        // These feed kinds keep the picks made before a re-init; every other kind starts with an
        // empty selection.
        if(InventoryType != CLASS_DEVELOP_INVENTORY_TYPE.CLASS_GRADEUP_FEED 
            && InventoryType != CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_FEED
            && InventoryType != CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_FEED
            && InventoryType != CLASS_DEVELOP_INVENTORY_TYPE.CLASS_UNDO_BREAK_LIMIT_FEED)
        {
            SelectClassList.Clear();
        }

        ClassAndSlotAction = clickClassInven;
        ClickItemInven = clickItemInven;
        IsSelectAddEnableAction = isSelectAddEnable;

        // Sorts InventoryClassSortList and sizes the scroll view from the new contents.
        RefreshInventory();
    }

    /// <summary>
    /// Toggles one pick. An ITEM pick that already exists and is not forced gives one unit back and
    /// removes the last list entry; otherwise one unit is taken and an entry is appended. For
    /// example, a count of 3 becomes 2 after a forced call, then 3 again after an unforced call
    /// with the same key. Class picks are removed if present, otherwise added. The dictionary
    /// indexer throws when the item id is absent.
    /// </summary>
    public void UpdateSelectList(long key,UISlot.UISlotType type, bool forceSelect = false ,bool resetChild = true)
    {
        if (type == UISlot.UISlotType.ITEM)
        {
            M2Int integerKey = (int)key;
            if (integerKey == 0)
            {
                return;
            }

            if (SelectClassList.Contains(key, type) && forceSelect == false)
            {
                InventoryItemDic[integerKey] = InventoryItemDic[integerKey] + 1;            //add

                SelectClassList.RemoveAt(SelectClassList.Count - 1);

            }
            else
            {
                InventoryItemDic[integerKey] = InventoryItemDic[integerKey] - 1;            //remove

                SelectClassList.Add(key, type);
            }
        }
        else
        {
            M2Int64 dbIdKey = key;
            if (dbIdKey == 0)
            {
                return;
            }

            if(SelectClassList.Contains(key, type))
            {
                SelectClassList.Remove(key, type);

                // A deselected storage copy goes back into its class pool so a later click can
                // take it again; a missing storage record returns before ResetChild.
                if (type == UISlot.UISlotType.NPC_STORAGE)
                {
                    M2Client.NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(key);
                    if (npcStorageData == null)
                    {
                        return;
                    }

                    if (NpcStorageClassCountDic.ContainsKey(npcStorageData.ClassId))
                    {
                        NpcStorageClassCountDic[npcStorageData.ClassId].Add(npcStorageData.DbId);
                    }
                }
            }
            else
            {
                SelectClassList.Add(key, type);
            }            
        }
 
        // Redraws the visible slots so their check marks match SelectClassList.
        if(resetChild)
        {
            RecyclingContent.ResetChild();
        }            
    }

    public void OnClickInven(GameObject obj)
    {
        UISlot itemSlot = obj.GetComponent<UISlot>();

        // In level-up feed, the picks can't mix level-determining items with other material.
        // Clicking the other kind asks whether to clear the current picks and then replays the
        // click.
        if (SelectClassList.Count > 0 && InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_FEED)
        {
            if (IsLevelDetermineItem(SelectClassList[0].Value, SelectClassList[0].Key))
            {
                if (!IsLevelDetermineItem(itemSlot.SlotType, itemSlot.Key))
                {
                    ChangeEquipLevelUpItem(obj, M2Util.OutputString(M2StrID.PAGE_CLASS_DEVELOP_CHANGE_CLASS,
                        StringType.UI, true));
                    return;
                }
            }
            else
            {
                if (IsLevelDetermineItem(itemSlot.SlotType, itemSlot.Key))
                {
                    ChangeEquipLevelUpItem(obj, M2Util.OutputString(M2StrID.PAGE_CLASS_DEVELOP_CHANGE_ITEM,
                        StringType.UI, true));
                    return;
                }
            }
        }

        if (itemSlot.SlotType == UISlot.UISlotType.ITEM)
        {
            M2Int integerKey = (int)itemSlot.Key;
            // Regular items add one unit when adding is allowed and stock remains. forceSelect
            // makes every such click take another unit instead of toggling.
            if (IsSelectAddEnableAction.Invoke() && IsLevelDetermineItem(itemSlot.SlotType, itemSlot.Key) == false)
            {
                if (integerKey == 0 || InventoryItemDic[integerKey] <= 0)
                {
                    return;
                }

                UpdateSelectList(itemSlot.Key, itemSlot.SlotType, true);
            }
            else
            {
                // When adding is blocked, only a level-determining item goes on, and it replaces
                // the whole selection.
                if (IsLevelDetermineItem(itemSlot.SlotType, itemSlot.Key) == false)
                {
                    return;
                }

                // Each current pick is handed back to UpdateSelectList, without forcing, before
                // the list is cleared; the clicked item is then added as the only pick.
                for (int i = 0; i < SelectClassList.Count; ++i)
                {
                    UpdateSelectList(SelectClassList[i].Key, itemSlot.SlotType, false, true);
                }

                SelectClassList.Clear();

                UpdateSelectList(itemSlot.Key, itemSlot.SlotType, false, true);
            }

            // The caller gets the item id after either path changes the selection.
            if (ClickItemInven != null)
            {
                ClickItemInven.Invoke(integerKey);
            }

        }
        else if (itemSlot.SlotType == UISlot.UISlotType.NPC_STORAGE)
        {
            if (!IsSelectAddEnableAction.Invoke())
            {
                return;
            }

            M2Int64 integerKey = itemSlot.Key;            
            if (integerKey == 0)
            {
                return;
            }

            // Consuming roles in which a locked class must be unlocked before it can be picked.
            bool isLockCheckType = ((InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_FEED) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_FEED) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_TARGET) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_FEED) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_TARGET) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_FEED));

            M2Client.NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(itemSlot.Key);
            if (npcStorageData == null)
            {
                return;
            }

            // A storage slot stands for a class with several stored copies. The pick takes a dbId
            // from that class's pool, preferring one that differs from the clicked slot's key. For
            // example, pool [10, 11] with key 10 picks 11, and pool [10] picks 10.
            Action clickAction = () =>
            {
                if (NpcStorageClassCountDic.ContainsKey(npcStorageData.ClassId) == false ||
                    NpcStorageClassCountDic[npcStorageData.ClassId].Count <= 0)
                {
                    return;
                }

                List<long> countList = NpcStorageClassCountDic[npcStorageData.ClassId];

                long useDbId = 0;
                if (countList.Count == 1)
                {
                    useDbId = countList[0];
                }
                else
                {
                    for (int i = 0; i < countList.Count; i++)
                    {
                        if (countList[i] != (long)integerKey)
                        {
                            useDbId = countList[i];
                            break;
                        }
                    }
                }

                // Nothing is picked if no pool entry differs from the key or the chosen id is not
                // positive.
                if (useDbId <= 0)
                {
                    return;
                }

                
                NpcStorageClassCountDic[npcStorageData.ClassId].Remove(useDbId);

                UpdateSelectList(useDbId, itemSlot.SlotType);
                if (ClassAndSlotAction != null)
                {
                    ClassAndSlotAction.Invoke(useDbId, itemSlot.SlotType);
                }
            };

            // On confirm, the storage lock is flipped through Player and the pick then runs as
            // usual.
            if (npcStorageData.IsLock == true && isLockCheckType == true)
            {
                SystemDialogData systemDialogData = SystemDialogData.Create(
                    M2Util.OutputString(M2StrID.DEVELOP_UNLOCK_ITEM_DESC_MESSAGE, StringType.UI, true),
                    DialogButtonType.TWO_BUTTON);

                systemDialogData.PositiveDelegate = go =>
                {
                    Player.Instance.UpdateNpcStorageClassLock(npcStorageData.ClassId, !npcStorageData.IsLock);

                    clickAction.Invoke();
                };

                systemDialogData.Show();
            }
            else
            {
                clickAction.Invoke();
            }
        }
        else
        {
            // A slot whose CheckObj is active in the hierarchy ignores clicks.
            if (itemSlot.CheckObj.activeInHierarchy)
            {
                return;
            }
        
            // Only new picks need permission; removing an existing pick is always allowed.
            if (!SelectClassList.Contains(itemSlot.Key, itemSlot.SlotType))
            {
                if(!IsSelectAddEnableAction.Invoke())
                {
                    return;
                }
            }

            M2Int64 dbIdKey = itemSlot.Key;
            if(dbIdKey == 0)
            {
                return;
            }

            bool isLockCheckType = ((InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_FEED) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_BREAK_LIMIT_FEED) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_TARGET) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_COMPOSE_FEED) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_TARGET) ||
                                    (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_EXCHANGE_FEED));

            System.Action clickAction = () =>
            {
                UpdateSelectList(itemSlot.Key, itemSlot.SlotType);
                if (ClassAndSlotAction != null)
                {
                    ClassAndSlotAction.Invoke(itemSlot.Key, itemSlot.SlotType);
                }
            };

            // PC slots skip the lock prompt.
            if (itemSlot.SlotType == UISlot.UISlotType.PC)
            {
                clickAction.Invoke();
            }
            else
            {
                M2Client.NpcClassData npcData = Player.Instance.GetNpcClassData(dbIdKey);

                if (npcData.IsLock == true && isLockCheckType == true)
                {
                    SystemDialogData systemDialogData = SystemDialogData.Create(
                        M2Util.OutputString(M2StrID.DEVELOP_UNLOCK_ITEM_DESC_MESSAGE, StringType.UI, true),
                        DialogButtonType.TWO_BUTTON);

                    systemDialogData.PositiveDelegate = go =>
                    {
                        // On confirm, the lock flag is flipped on the class data, lock state is
                        // saved, and then the pick runs.
                        npcData.IsLock = !npcData.IsLock;
                        Player.Instance.SaveNpcLocks();

                        clickAction.Invoke();
                    };

                    systemDialogData.Show();
                }
                else
                {
                    clickAction.Invoke();
                }
            }            
        }        
    }

    /// <summary>
    /// Shows or hides a tooltip with the press state. Items are looked up by table id, and classes
    /// by NpcDbId first and then NpcStorageDbId. A slot with neither id shows nothing.
    /// </summary>
    public void OnPressInven(GameObject obj, bool state)
    {
        UISlot itemSlot = obj.GetComponent<UISlot>();
        if (itemSlot.SlotType == UISlot.UISlotType.ITEM)
        {
            M2Int integerKey = (int)itemSlot.Key;
            if (integerKey == 0)
            {
                return;
            }

            M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, integerKey, state));
        }
        else
        {
            if (itemSlot.NpcDbId > 0)
            {
                M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, itemSlot.NpcDbId, BaseClassEnum.NPC, state));
            }
            else if (itemSlot.NpcStorageDbId > 0)
            {
                M2.UI.OnPress(new M2ToolTip.NpcDbIdData(obj, Player.Instance, itemSlot.NpcStorageDbId, BaseClassEnum.NPCSTORAGE, state));
            }
        }
    }

    public bool IsSelectKey(M2Int64 key, UISlot.UISlotType slotType)
    {
        return SelectClassList.Contains(key, slotType);
    }

    /// <summary>
    /// The PC roles only re-sort the existing children. Other roles fetch the detail sort list once
    /// from ContentSort's type and then reapply it.
    /// </summary>
    public void RefreshInventory()
    {
        if ((InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.PC_GRADEUP_TARGET)
            || (InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.PC_REBIRTH_TARGET))
        {
            RecyclingContent.SortAlphabetically();
        }
        else
        {
            if (ContentSortList == null)
            {
                ContentSortList = GSortHelper.GetContentDetailSortTypeList(ContentSort.ContentSortType);
            }

            RefreshSortList(ContentSortList);
        }
    }

    /// <summary>
    /// Stores the list so RefreshInventory can reuse it, sorts the class pairs with the player's
    /// comparison unless in a PC role, and then rebuilds the view.
    /// </summary>
    public void RefreshSortList(ContentDetailSortType[] sortList)
    {
        if((InventoryType != CLASS_DEVELOP_INVENTORY_TYPE.PC_GRADEUP_TARGET)
            && (InventoryType != CLASS_DEVELOP_INVENTORY_TYPE.PC_REBIRTH_TARGET))
        {
            ContentSortList = sortList;

            InventoryClassSortList.Sort(Player.Instance.GetNpcComparisonByKeyDevelopSlotPair(sortList));
        }

        RefreshRecycling();
    }

    /// <summary>
    /// Builds custom sort data from the control's type and keeps its detail list as the current
    /// sort list for later refreshes.
    /// </summary>
    public void RefreshCustomSortList(CUSTOM_SORT_TYPE type, long value, SORT_TYPE sortType)
    {
        if ((InventoryType != CLASS_DEVELOP_INVENTORY_TYPE.PC_GRADEUP_TARGET) &&
            (InventoryType != CLASS_DEVELOP_INVENTORY_TYPE.PC_REBIRTH_TARGET))
        {
            var sortCuntomData = GSortHelper.SortCustomData.CreateSortCustomData(ContentSort.ContentSortType, sortType, type, value);
            ContentSortList = sortCuntomData.detailSortTypeList;

            InventoryClassSortList.Sort(Player.Instance.GetNpcComparisonByKeyDevelopSlotPair(sortCuntomData));
        }

        RefreshRecycling();
    }

    private void RefreshRecycling()
    {
        if (mResetPosition)
        {
            RecyclingContent.SortAlphabetically();
            return;
        }

        // Row count is classes plus every item-dictionary key, dimmed items and zero counts
        // included. For example, 5 classes and 3 item ids give 8 rows.
        int count = InventoryClassSortList.Count + InventoryItemDic.Count;
        GUIHelper.AdjustScrollView(RecyclingContent, count);
    }

    /// <summary>
    /// Must run before Initialize, because the dimming rules and the kept-selection check read
    /// InventoryType.
    /// </summary>
    public void SetInventoryType(CLASS_DEVELOP_INVENTORY_TYPE type)
    {
        if ((type == CLASS_DEVELOP_INVENTORY_TYPE.PC_GRADEUP_TARGET) 
            || (type == CLASS_DEVELOP_INVENTORY_TYPE.PC_REBIRTH_TARGET))
        {
            ContentSort.SafeSetActive(false);
        }
        else
        {
            ContentSort.SafeSetActive(true);
        }

        InventoryType = type;
    }

    /// <summary>
    /// Stores the class used by the class-dimming rule, plus its grade and level used by the
    /// item-dimming rule.
    /// </summary>
    public void SetCompareClass(M2Client.BaseClassData classData)
    {
        CompareClass = classData;

        SetCompareGrade(classData.Grade);
        SetCompareLevel(classData.Level);
    }

    public void SetCompareGrade(int grade)
    {
        mCompareGrade = grade;
    }

    public void SetCompareLevel(int level)
    {
        mCompareLevel = level;
    }

    /// <summary>
    /// Queues a two-button dialog through NotifyMgr. On confirm, every pick is removed from the end
    /// backwards and the list is cleared. The click is then replayed, and it passes the mixing
    /// check because the selection is now empty.
    /// </summary>
    public void ChangeEquipLevelUpItem(GameObject obj, string message)
    {
        SystemDialogData snData = new SystemDialogData(message,
            DialogButtonType.TWO_BUTTON, DialogType.NORMAL, PriorityType.DIALOG_PRIORITY,
            go =>
            {
                for (int i = SelectClassList.Count - 1; i >= 0; --i)
                {
                    UpdateSelectList(SelectClassList[i].Key, SelectClassList[i].Value);
                }
                SelectClassList.Clear();
                OnClickInven(obj);
            }, null);

        NotifyMgr.Instance.AddNotifyData(snData);
    }

    /// <summary>
    /// True only for ITEM slots in the level-up feed role whose category is exp box or continual
    /// play. Ids with no known category return false.
    /// </summary>
    public bool IsLevelDetermineItem(UISlot.UISlotType type, long key)
    {
        if (type == UISlot.UISlotType.ITEM && InventoryType == CLASS_DEVELOP_INVENTORY_TYPE.CLASS_LEVELUP_FEED)
        {
            SytaVia.ItemCategory result = (SytaVia.ItemCategory)(-1);
            if (GItemHelper.TryGetItemCategoryById((int)key, out result))
            {
                if (result == SytaVia.ItemCategory.ITEM_CATEGORY_GROWTH_EXP_ITEM_BOX || result == SytaVia.ItemCategory.ITEM_CATEGORY_GROWTH_PET_TREND_CONTINUAL_PLAY)
                {
                    return true;
                }
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Exp boxes are shown only when their grade equals the compare grade and the compare level is
    /// below their POINT. Continual-play items are shown only when the compare level is below
    /// POINT. Other categories are always shown, and ids with no category go in neither list. For
    /// example, with compare grade 3 and level 20, a grade-3 box with POINT 30 is shown, while one
    /// with POINT 20 is dimmed.
    /// </summary>
    public void ItemCategoryDimmedRule(M2Int key)
    {
        SytaVia.ItemCategory result = (SytaVia.ItemCategory)(-1);
        if (GItemHelper.TryGetItemCategoryById((int)key, out result))
        {
            if (result == SytaVia.ItemCategory.ITEM_CATEGORY_GROWTH_EXP_ITEM_BOX)
            {
                Item_Data itemData = M2TableDB.Item.GetDataByID(key);
                if (mCompareGrade == itemData.GRADE && mCompareLevel < itemData.POINT)
                    InventoryItemList.Add(key);
                else
                    DimmedItemList.Add(key);
            }            
            else if (result == SytaVia.ItemCategory.ITEM_CATEGORY_GROWTH_PET_TREND_CONTINUAL_PLAY)
            {
                Item_Data itemData = M2TableDB.Item.GetDataByID(key);
                if (mCompareLevel < itemData.POINT)
                    InventoryItemList.Add(key);
                else
                    DimmedItemList.Add(key);
            }
            else
            {
                InventoryItemList.Add(key);
            }
        }
    }
}
