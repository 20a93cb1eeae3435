/*
 * Fills one row of recycled slots in the development inventory's scroll view. The slots are pooled
 * lazily on first access, one per item in a line, and freed when the object is disabled.
 * UpdateWrapContent maps the row's start index onto a combined list of item ids followed by
 * equipment ids, and resets slots past the end. A slot that should not be picked is dimmed and
 * loses its click handler.
 */
using System;
using SytaVia;
using UnityEngine;
using M2;

public class UIItemDevelopInvenBundle : UIRecyclingUpdater, IUseUIPool
{
    /// <summary>
    /// Created lazily by the Slots getter and freed in OnDisable.
    /// </summary>
    private UISlot[] mSlots;
    public UIItemDevelopInventory ItemDevelopInventory;

    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty())
                SetPool();

            return mSlots;
        }
    }

    public void SetPool()
    {
        // Pools one slot per item in a line and lays them out as a single row of 93-unit cells.
        int itemCountPerLine = Content.ItemCountPerLine;
        const int slotWidth = 93;
        const int maxLine = 1;
        UIMgr.Instance.SetPools(ref mSlots, this, transform, itemCountPerLine, SetSlotsPostProcess);
        GUIHelper.SetPositionSlot(slotWidth, slotWidth, itemCountPerLine, maxLine, mSlots, false);
    }

    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        // Wires each pooled slot to the inventory's click and press handlers when an inventory is
        // attached.
        if (ItemDevelopInventory != null)
        {
            slot.Listener.onClick = ItemDevelopInventory.OnClickInven;
            slot.Listener.onPress = ItemDevelopInventory.OnPressInven;
        }

        slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
    }

    private void OnDisable()
    {
        FreePool();
    }

    public override bool IsExistenceContent(int index)
    {
        // Valid indexes span the item list followed by the equipment list; e.g. 3 items and 2
        // equipment give 0 through 4.
        if (ItemDevelopInventory != null)
        {
            if (index >= 0 && index < ItemDevelopInventory.InventoryItemList.Count + ItemDevelopInventory.InventoryEquipItemList.Count)
            {
                return true;
            }
        }

        return false;
    }

    public override void UpdateWrapContent(int index)
    {
        gameObject.SetActive(true);
        if (IsExistenceContent(index))
        {
            for (int i = 0; i < Slots.Length; i++)
            {
                // index is the row's first content index, so slot i shows entry index + i.
                int realIndex = index + i;
                Slots[i].gameObject.SetActive(true);

                UIFocusInfo.RemoveAllFocusInfo(Slots[i].Listener);

                if (IsExistenceContent(realIndex))
                {
                    UIFocusInfo.SetFocusInfo(Slots[i].Listener, UIFocusKind.DEVELOP_INVENTORY_SLOT, realIndex + 1);

                    // Indexes below the item count are items, and the next ones shift into the
                    // equipment list; e.g. with 3 items, index 4 becomes equipment index 1.
                    if (ItemDevelopInventory.InventoryItemList.Count > realIndex)
                    {
                        SetItemSlot(i, realIndex);
                    }
                    else if (ItemDevelopInventory.InventoryEquipItemList.Count > (realIndex - ItemDevelopInventory.InventoryItemList.Count))
                    {
                        realIndex -= ItemDevelopInventory.InventoryItemList.Count;

                        if (realIndex < 0)
                            continue;

                        SetEquipItemSlot(i, realIndex);
                    }
                    else
                    {
                        realIndex -= (ItemDevelopInventory.InventoryItemList.Count + ItemDevelopInventory.InventoryEquipItemList.Count);

                        if (realIndex < 0)
                            continue;

                        SetItemSlot(i, realIndex, true);
                    }
                }
                else
                {
                    // Slots past the end stay active but are reset and keyed 0.
                    Slots[i].ResetSlot();
                    Slots[i].Key = 0;
                }
            }
        }
        else
        {
            for (int i = 0; i < Slots.Length; i++)
            {
                Slots[i].gameObject.SetActive(true);
                Slots[i].Key = 0;
                Slots[i].ResetSlot();
            }
        }
    }

    /// <summary>
    /// Shows an item with its owned count; a count of 0 dims it. In the all-dimmed mode, only
    /// selected items stay undimmed. A dimmed slot loses its click handler, and an undimmed slot
    /// gets OnClickInven back if it had none.
    /// </summary>
    public void SetItemSlot(int index, int realIndex, bool dimmedList = false)
    {
        Int64 inventoryKey = 0;

        inventoryKey = (int)ItemDevelopInventory.InventoryItemList[realIndex];

        Item_Data slotData = M2TableDB.Item.GetDataByID((int)inventoryKey);

        Slots[index].SetItemByItemTableData(slotData, 0);
        Slots[index].SetLabelAmount((int)ItemDevelopInventory.InventoryItemDic[(M2Int)(int)inventoryKey]);

        Slots[index].Key = inventoryKey;

        if ((int)ItemDevelopInventory.InventoryItemDic[(M2Int)(int)inventoryKey] == 0)
        {
            Slots[index].SetDimmed(true);
        }

        if (Slots[index].Listener.onClick == null)
            Slots[index].Listener.onClick = ItemDevelopInventory.OnClickInven;

        if (ItemDevelopInventory.InventoryType == UIItemDevelopInventory.ITEM_DEVELOP_INVENTORY_TYPE.ITEM_ALL_DIMMED_STATE)
        {
            Slots[index].SetDimmed(!ItemDevelopInventory.IsSelectKey((M2Int64)inventoryKey, UISlot.UISlotType.ITEM));
        }

        if (Slots[index].IsDimmed)
        {
            Slots[index].Listener.onClick = null;
        }
    }

    /// <summary>
    /// Selected equipment is dimmed and cannot be clicked, and equipped, socketed or preset items
    /// get a state label. A missing record logs an error and hides the slot.
    /// </summary>
    public void SetEquipItemSlot(int index, int realIndex)
    {
        Int64 inventoryKey = 0;

        inventoryKey = (long)ItemDevelopInventory.InventoryEquipItemList[realIndex];

        M2Client.EquipItem slotData = Player.Instance.GetEquipDataByEquipItemDbId(inventoryKey);
        if (slotData == null)
        {
            Debug.LogErrorFormat("UIItemDevelopInvenBundle no have equipItem DbId : {0}", inventoryKey);
            Slots[index].gameObject.SetActive(false);
            return;
        }

        Slots[index].SetItemByEquipDbData(slotData);
        Slots[index].SetProtect((bool)slotData.Lock);

        Slots[index].Key = inventoryKey;

        Slots[index].SetDimmed(ItemDevelopInventory.IsSelectKey((M2Int64)inventoryKey, UISlot.UISlotType.EQUIP_ITEM));

        if (slotData.OwnerType == EquipOwnerType.SLOT)
        {
            Slots[index].SetCenterText(M2Util.OutputString(M2StrID.PAGE_ITEM_SLOT_EQUIP_STATE, StringType.UI));
        }
        else if (slotData.OwnerType == EquipOwnerType.SOCKET)
        {
            Slots[index].SetCenterText(M2Util.OutputString(M2StrID.PAGE_ITEM_SLOT_EQUIP_STATE, StringType.UI));
        }
        else if (Player.Instance.IsPresetEquipmentPcClassData(slotData.EquipItemDbId))
        {
            Slots[index].SetCenterText(M2Util.OutputString(M2StrID.ITEM_SLOT_PRESET_STATE, StringType.UI));
        }

        if (Slots[index].Listener.onClick == null)
            Slots[index].Listener.onClick = ItemDevelopInventory.OnClickInven;

        if (Slots[index].IsDimmed)
        {
            Slots[index].Listener.onClick = null;
        }
    }
}
