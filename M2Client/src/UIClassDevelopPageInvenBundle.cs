/*
 * Draws one row of a recycling list in a class-development inventory page: it pools a line of
 * UISlots and fills each slot from UIClassDevelopPageInventory's data. A slot index addresses a
 * virtual concatenation of three lists: InventoryItemList first, then InventoryClassSortList, then
 * DimmedItemList. Slots are created lazily by the Slots getter and freed when the row is disabled.
 * Clicks and presses are forwarded to the inventory, and a dimmed slot loses its click handler.
 */
using System.Collections.Generic;
using UnityEngine;
using M2;

public class UIClassDevelopPageInvenBundle : UIRecyclingUpdater, IUseUIPool
{
    private UISlot[] mSlots;
    /// <summary>
    /// Builds the pool whenever it is empty, so after OnDisable frees it, the next access creates
    /// it again.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty())
            {
                SetPool();
            }

            return mSlots;
        }
    }

    public UIClassDevelopPageInventory ClassDevelopInventory;

    public void SetPool()
    {
        // One slot per item in a line, spaced 93 on both axes, laid out as a single row.
        var slotPerLine = Content.ItemCountPerLine;
        var verticalGap = 93;
        var horizontalGap = 93;

        UIMgr.Instance.SetPools<UISlot, UIClassDevelopPageInvenBundle>(ref mSlots, this, transform, slotPerLine, SetSlotsPostProcess);
        GUIHelper.SetPositionSlot(verticalGap, horizontalGap, slotPerLine, 1, mSlots);
    }

    /// <summary>
    /// The handlers are wired only if ClassDevelopInventory is already set; otherwise SetItemSlot
    /// and SetClassSlot attach the click handler later, when it is null.
    /// </summary>
    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        if (ClassDevelopInventory != null)
        {
            slot.Listener.onClick = ClassDevelopInventory.OnClickInven;
            slot.Listener.onPress = ClassDevelopInventory.OnPressInven;
        }

        slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
    }

    void OnDisable()
    {
        FreePool();
    }

    /// <summary>
    /// Valid indexes cover the total of all three lists. For example, with 4 items, 3 classes and 2
    /// dimmed items, indexes 0 to 8 exist.
    /// </summary>
    public override bool IsExistenceContent(int index)
    {
        if (ClassDevelopInventory != null)
        {
            // 인덱스 범위체크
            if (index < 0 || index >= ClassDevelopInventory.InventoryItemList.Count + ClassDevelopInventory.InventoryClassSortList.Count + ClassDevelopInventory.DimmedItemList.Count)
            {
                return false;
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    public override void UpdateWrapContent(int index)
    {
        gameObject.SetActive(true);
        if (IsExistenceContent(index))
        {
            for (int i = 0; i < Slots.Length; ++i)
            {
                // The row's first index plus the slot's position in the row.
                int realIndex = index + i;
                Slots[i].gameObject.SetActive(true);

                if (IsExistenceContent(realIndex))
                {
                    UIFocusInfo.SetFocusInfo(Slots[i].Listener, UIFocusKind.DEVELOP_INVENTORY_SLOT, realIndex + 1);
                    // Maps the index onto a list. With 4 items and 3 classes, realIndex 5 becomes
                    // class entry 1 and realIndex 8 becomes dimmed entry 1.
                    if (ClassDevelopInventory.InventoryItemList.Count > realIndex)
                    {
                        SetItemSlot(i, realIndex);
                    }
                    else if (ClassDevelopInventory.InventoryClassSortList.Count > realIndex - ClassDevelopInventory.InventoryItemList.Count)
                    {
                        realIndex = realIndex - ClassDevelopInventory.InventoryItemList.Count;
                        SetClassSlot(i, realIndex);
                    }
                    else
                    {
                        realIndex = realIndex - (ClassDevelopInventory.InventoryItemList.Count + ClassDevelopInventory.InventoryClassSortList.Count);
                        if (realIndex < 0)
                        {
                            continue;
                        }
                        SetItemSlot(i, realIndex, true);
                    }
                }
                else
                {
                    // Slots past the end stay active but are emptied, with key 0 and no focus
                    // info.
                    UIFocusInfo.RemoveAllFocusInfo(Slots[i].Listener);
                    Slots[i].Key = 0;
                    Slots[i].ResetSlot();
                }
            }
        }
        else
        {
            // 데이터가 없을 경우
            for (int i = 0; i < Slots.Length; ++i)
            {
                Slots[i].gameObject.SetActive(true);
                Slots[i].Key = 0;
                Slots[i].ResetSlot();
            }
        }
    }

    public void SetItemSlot(int index, int realIndex, bool dimmedList = false)
    {
        long tableId = 0;

        if (dimmedList)
        {
            tableId = (int)ClassDevelopInventory.DimmedItemList[realIndex];
        }
        else
        {
            tableId = (int)ClassDevelopInventory.InventoryItemList[realIndex];
        }

        Item_Data itemData = M2TableDB.Item.GetDataByID((int)tableId);
        if (itemData == null)
            return;
        Slots[index].SetItemByItemTableData(itemData);
        // The amount is looked up in InventoryItemDic by table id for both item lists.
        Slots[index].SetLabelAmount((int)ClassDevelopInventory.InventoryItemDic[(int)tableId], true);

        Slots[index].Key = tableId;
        Slots[index].SetSelect(ClassDevelopInventory.IsSelectKey(tableId, UISlot.UISlotType.ITEM));

        Slots[index].SetDimmed(ClassDevelopInventory.IsSelectKey(tableId, UISlot.UISlotType.ITEM));
        if (Slots[index].Listener.onClick == null)
        {
            Slots[index].Listener.onClick = ClassDevelopInventory.OnClickInven;
        }

        // The final dimmed state: entries from DimmedItemList, and every item in
        // CLASS_ALL_DIMMED_STATE, are dimmed; all others are not.
        if (dimmedList)
        {
            Slots[index].SetDimmed(true);
        }
        else if (ClassDevelopInventory.InventoryType == UIClassDevelopPageInventory.CLASS_DEVELOP_INVENTORY_TYPE.CLASS_ALL_DIMMED_STATE)
        {
            Slots[index].SetDimmed(true);
        }
        else
        {
            Slots[index].SetDimmed(false);
        }

        // A dimmed slot loses its click handler; because 518 only restores a null handler, a
        // reused slot gets it back once it is drawn undimmed.
        if (Slots[index].IsDimmed)
        {
            Slots[index].Listener.onClick = null;
        }
    }


    public void SetClassSlot(int index, int realIndex)
    {
        int listIndex = realIndex;
        M2Int64 slotId = ClassDevelopInventory.InventoryClassSortList[listIndex].Key;
        UISlot.UISlotType slotType = ClassDevelopInventory.InventoryClassSortList[listIndex].Value;
        bool isDimmed = false;
        if (slotType == UISlot.UISlotType.NPC || slotType == UISlot.UISlotType.NPC_STORAGE)
        {
            M2Client.NpcClassBaseData npcClassData = Player.Instance.GetNpcClassData(slotId, slotType);
            // Only storage-class entries that are not storage-only get a focus position; the rest
            // get -1.
            if (!npcClassData.StorageOnly && npcClassData.ClassEnum == BaseClassEnum.NPCSTORAGE)
            {
                UIFocusInfo.SetFocusInfo(Slots[index].Listener, UIFocusKind.CHARACTER_INVENTORY_SUMMONABLE_NPC, listIndex + 1);
            }
            else
            {
                UIFocusInfo.SetFocusInfo(Slots[index].Listener, UIFocusKind.CHARACTER_INVENTORY_SUMMONABLE_NPC, -1);
            }
            Slots[index].SetClassByClassData(npcClassData);
            Slots[index].SetProtect((bool)npcClassData.IsLock);

            string showData = GUIHelper.GetNpcClassCenterString(Player.Instance, npcClassData);
            Slots[index].SetCenterText(showData);

            if (slotType == UISlot.UISlotType.NPC_STORAGE)
            {
                // Npc 보관함 등록된 수 표시
                if (ClassDevelopInventory.NpcStorageClassCountDic.ContainsKey(npcClassData.ClassId))
                {
                    // The amount is the number of ids listed for the class in
                    // NpcStorageClassCountDic.
                    Slots[index].SetLabelAmount(ClassDevelopInventory.NpcStorageClassCountDic[npcClassData.ClassId].Count, true);

                    //보관함 등록된 전부 선택되어있으면 선택표시
                    List<long> classStorageCountList = Player.Instance.GetNpcStorageClassDbIdList(npcClassData.ClassId);
                    if (classStorageCountList.Count > 0)
                    {
                        int selectCount = 0;
                        for (int i = 0; i < classStorageCountList.Count; i++)
                        {
                            if (ClassDevelopInventory.SelectClassList.Contains(classStorageCountList[i], slotType))
                            {
                                selectCount++;
                            }
                        }
                        // The slot dims only when every storage entry of the class is selected.
                        // For example, with 3 entries and 2 selected, it stays clickable.
                        if (selectCount == classStorageCountList.Count)
                        {
                            isDimmed = true;
                        }
                    }
                }
            }
            else
            {
                // Plain NPCs and PCs dim as soon as their own id is in SelectClassList.
                isDimmed = ClassDevelopInventory.SelectClassList.Contains(slotId, slotType);
            }
        }
        else if (slotType == UISlot.UISlotType.PC)
        {
            M2Client.PcClassData pcClassData = Player.Instance.GetPcClassDataByClassId((int)slotId);
            Slots[index].SetClassByClassData(pcClassData);

            isDimmed = ClassDevelopInventory.SelectClassList.Contains(slotId, slotType);
        }

        Slots[index].Key = slotId;
        Slots[index].SetDimmed(isDimmed);
        if (Slots[index].Listener.onClick == null)
        {
            Slots[index].Listener.onClick = ClassDevelopInventory.OnClickInven;
        }
        if (Slots[index].IsDimmed)
        {
            Slots[index].Listener.onClick = null;
        }
    }
}
