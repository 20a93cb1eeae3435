/*
 * One row of the item inventory page, holding one pooled slot per column. The page tab decides
 * where the data comes from: normal items come from NormalItemTableIdList as pairs of table ID and
 * count, and equipment comes from EquipItemDbIdList as database IDs looked up on the Player.
 * UpdateWrapContent fills slot i with list entry index + i and stores that list index in the
 * slot's Key, which SetSlotIndicator reads back to light the new-item indicator. The slot pool is
 * freed when the row is disabled, and the Slots getter rebuilds it on next use.
 */
using System;
using UnityEngine;
using M2Client;
using SytaVia;
using EquipItem = M2Client.EquipItem;

public class UIPageInventoryBundle : UIRecyclingUpdater<PageItemInventory>, IUseUIPool
{
    UISlot[] mSlots;

    public GameObject[] EmptySlots;

    /// <summary>
    /// Rebuilds the pool when it is empty, which is the case after OnDisable has freed it.
    /// </summary>
    public UISlot[] Slots
    {
        get
        {
            if (mSlots.IsEmpty())
                SetPool();

            return mSlots;
        }
    }

    /// <summary>
    /// Creates ItemCountPerLine slots as a single line and lays them out with ItemSize as both
    /// width and height.
    /// </summary>
    public void SetPool()
    {
        int slot_size = Content.ItemSize;
        int count_in_line = Content.ItemCountPerLine;
        int line_count = 1;
        UIMgr.Instance.SetPools<UISlot, UIPageInventoryBundle>(ref mSlots, this, transform, count_in_line, SetSlotsPostProcess);
        GUIHelper.SetPositionSlot(slot_size, slot_size, count_in_line, line_count, mSlots);
    }

    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        // Clicks go straight to the page's inventory handler.
        slot.Listener.onClick = mPageView.OnClickInventoryItem;
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePools<UISlot>(ref mSlots);
    }

    void OnDisable()
    {
        FreePool();
    }

    public override bool IsExistenceContent(int index) 
    {
        if (mPageView.PageTabType == PageItemInventory.TabType.NORMAL_ITEM)
        {
            if (index < 0 || index >= mPageView.NormalItemTableIdList.Count)
                return false;
        }
        else
        {
            // For equipment, an index is out of range only when it is past both the item list and
            // the total inventory size plus the page's use count. With 10 items, size 50 and a
            // count of 0, index 12 still exists and later shows an empty slot, while index 50 does
            // not.
            if (index < 0 || (index >= mPageView.EquipItemDbIdList.Count && index >= Player.Instance.GetInventoryTotalSize() + mPageView.EquipItemInventoryUseCount))
                return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);
            
            for (int i = 0; i < Slots.Length; ++i)
            {
                // The row's index is the list position of its first slot, so index 8 with 4 slots
                // covers entries 8 to 11.
                int real_index = index + i;
                if (IsExistenceContent(real_index))
                {
                    EmptySlots[i].SafeSetActive(false);
                    Slots[i].gameObject.SetActive(true);
                    // Key holds the list index until it is replaced by -1 for an empty slot;
                    // SetSlotIndicator relies on this value.
                    Slots[i].Key = real_index;

                    if (mPageView.PageTabType == PageItemInventory.TabType.NORMAL_ITEM)
                    {
                        Item_Data data = M2TableDB.Item.GetDataByID((int)mPageView.NormalItemTableIdList[real_index].Key);
                        // An ID missing from the item table leaves an empty slot with Key -1.
                        if (data == null)
                        {
                            Slots[i].ResetSlot();
                            Slots[i].Key = -1L;
                        }
                        else
                        {
                            // Cubes that can be used more than once also show their amount against
                            // USE_COUNT.
                            if (data.CATEGORY == "CUBE")
                            {
                                Slots[i].SetItemByItemTableData(data, (int)mPageView.NormalItemTableIdList[real_index].Value);
                                Cube_Data data_c = M2TableDB.Cube.GetDataByNAME(data.NAME);
                                if (data_c.USE_COUNT > 1)
                                {
                                    Slots[i].SetLabelAmount((int)mPageView.NormalItemTableIdList[real_index].Value, (int)data_c.USE_COUNT);
                                }
                            }
                            else
                            {
                                Slots[i].SetItemByItemTableData(data, (int)mPageView.NormalItemTableIdList[real_index].Value);
                            }
                            SetSlotIndicator(ref Slots[i]);
                        }
                    }
                    else if (mPageView.PageTabType == PageItemInventory.TabType.EQUIP_ITEM)
                    {
                        // Positions past the equipment list but inside the inventory size show
                        // empty slots.
                        if (real_index >= mPageView.EquipItemDbIdList.Count)
                        {
                            Slots[i].ResetSlot();
                            Slots[i].Key = -1L;
                            continue;
                        }

                        long equip_item_db_id = (long)mPageView.EquipItemDbIdList[real_index];
                        EquipItem item = Player.Instance.GetEquipDataByEquipItemDbId(equip_item_db_id);
                        // An ID that the Player cannot resolve logs an error with that ID and
                        // hides this slot.
                        if (item == null)
                        {
                            UnityEngine.Debug.LogErrorFormat("없는 장비 입니다. DbId : {0}", equip_item_db_id);
                            Slots[i].gameObject.SetActive(false);
                            return;
                        }

                        Slots[i].SetItemByEquipDbData(item);
                        Slots[i].SetProtect(item.Lock);
                        SetSlotIndicator(ref Slots[i]);

                        // Equipment in either store inventory gets the PAGE_ITEM_SLOT_EQUIP_STATE
                        // text; other equipment gets the preset text when it is used in a class
                        // preset.
                        if (item.InvenType == ItemInventoryType.SHOP_STORE || item.InvenType == ItemInventoryType.STORE)
                        {
                            Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.PAGE_ITEM_SLOT_EQUIP_STATE));
                        }
                        else
                        {
                            if (Player.Instance.IsPresetEquipmentPcClassData(item.EquipItemDbId))
                            {
                                Slots[i].SetCenterText(M2Util.OutputStringFormat(M2StrID.ITEM_SLOT_PRESET_STATE));
                            }
                        }
                    }
                    else
                    {
                        Slots[i].ResetSlot();
                        Slots[i].Key = -1L;
                    }
                }
                else
                {
                    // Past the end of the data, normal slots are emptied in place, while equipment
                    // slots are hidden behind their placeholders.
                    if (mPageView.PageTabType == PageItemInventory.TabType.NORMAL_ITEM)
                    {
                        Slots[i].Key = -1L;
                        Slots[i].ResetSlot();
                    }
                    else if (mPageView.PageTabType == PageItemInventory.TabType.EQUIP_ITEM)
                    {
                        EmptySlots[i].SafeSetActive(true);
                        Slots[i].SafeSetActive(false);
                        Slots[i].ResetSlot();
                        Slots[i].Key = -1L;
                    }
                }
            }
        }
        else
        {
            // A row beyond all content still stays visible: the normal tab shows empty slots, and
            // the equipment tab shows the placeholders instead.
            if (mPageView.PageTabType == PageItemInventory.TabType.NORMAL_ITEM)
            {
                this.gameObject.SetActive(true);
                for (int i = 0; i < Slots.Length; ++i)
                {
                    EmptySlots[i].SafeSetActive(false);
                    Slots[i].gameObject.SetActive(true);
                    Slots[i].Key = -1L;
                    Slots[i].ResetSlot();
                }
            }
            else if (mPageView.PageTabType == PageItemInventory.TabType.EQUIP_ITEM)
            {
                this.gameObject.SetActive(true);
                for (int i = 0; i < Slots.Length; ++i)
                {
                    EmptySlots[i].SafeSetActive(true);
                    Slots[i].gameObject.SetActive(false);
                    Slots[i].Key = -1L;
                    Slots[i].ResetSlot();
                }
            }
        }
    }

    private void SetSlotIndicator(ref UISlot slot)
    {
        //slotIndexKey 는 실제 list 의 index
        int slotIndexKey = (int)slot.Key;
        // Empty slots carry Key -1 and never show the indicator.
        if (slotIndexKey < 0)
        {
            slot.SetIndicator(false);
            return;
        }

        bool isNew = false;
        if (mPageView.PageTabType == PageItemInventory.TabType.NORMAL_ITEM)
        {
            int itemTableId = (int)mPageView.NormalItemTableIdList[slotIndexKey].Key;
            isNew = IndicatorMgr.Instance.IsItemInventory_NormalItem(itemTableId);
        }
        else if (mPageView.PageTabType == PageItemInventory.TabType.EQUIP_ITEM)
        {
            long itemDbId = (long)mPageView.EquipItemDbIdList[slotIndexKey];
            // Equipment counts as new when it is flagged new or is listed as ready for grade-up,
            // compose or limit break.
            isNew = IndicatorMgr.Instance.IsItemInventory_EquipItem_New(itemDbId) ||
                    IndicatorMgr.Instance.CharSelect_GradeUP_Enable_EQUIP_ITEM.IsCheckList(itemDbId) ||
                    IndicatorMgr.Instance.CharSelect_Compose_Enable_EQUIP_ITEM.IsCheckList(itemDbId) ||
                    IndicatorMgr.Instance.CharSelect_BreakLimit_Enable_EQUIP_ITEM.IsCheckList(itemDbId);
        }
        slot.SetIndicator(isNew);
    }
}
