/*
 * Draws one row of the illustration inventory's checkerboard inside a recycling scroll view. The
 * row holds ItemCountPerLine pooled slots laid out in a line. UpdateWrapContent maps the row's
 * start index to entries of Inventory.IllustrationList and shows each one as an NPC or equipment
 * icon, depending on Inventory.IllustrationType. The pool is built on enable and freed on disable.
 * Clicks and presses are forwarded to the owning inventory.
 */
using UnityEngine;
using System;


using SytaVia;
using M2Client;

using TableID = M2.M2Int;


public class UIIllustrationCheckerBoardBundle : UIRecyclingUpdater, IUseUIPool {

    private UISlot[] mSlots;
    /// <summary>
    /// Building the pool lazily lets UpdateWrapContent run even before OnEnable has created the
    /// slots.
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

    public UIIllustrationInventory Inventory;

    public void SetPool()
    {
        // One slot per grid column. For example, with five per line, five slots of 90 by 90 are
        // placed in a single row.
        int inventoryAxisX = Content.ItemCountPerLine;
        int slotSize = 90;
        int axisY = 1;

        UIMgr.Instance.SetPools(ref mSlots, this, this.transform, inventoryAxisX, SetSlotsPostProcess);

        GUIHelper.SetPositionSlot(slotSize, slotSize, inventoryAxisX, axisY, mSlots);
    }

    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        
        // Slots pooled while Inventory is still unassigned get no click or press handlers.
        if(Inventory != null)
        {
            slot.Listener.onClick = Inventory.OnClickCheckerBoard;
            slot.Listener.onPress = Inventory.OnPressCheckerBoard;
        }

        UIDragScrollView dragScroll = slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePools(ref mSlots, null);
    }

    void OnEnable()
    {
        SetPool();
    }

    void OnDisable()
    {
        FreePool();
    }

    public override bool IsExistenceContent(int index)
    {
        if (Inventory.IllustrationList == null && Inventory.IllustrationList.Count == 0)
        	return false;
        // Valid indices run from 0 to IllustrationList.Count - 1.
        if (index < 0 || index >= Inventory.IllustrationList.Count)
            return false;

        return true;
    }

    /// <summary>
    /// index is the list position of this row's first slot, and slot i shows entry index + i. For
    /// example, with five slots and twelve entries, the row at 10 shows entries 10 and 11 and hides
    /// slots 2 to 4. A row whose start is out of range hides itself.
    /// </summary>
    public override void UpdateWrapContent(int index)
    {
        base.gameObject.SetActive(true);

        if (IsExistenceContent(index))
        {
            for(int i = 0 ; i < Slots.Length ; i++)
            {
                int wrapContentIndex = index + i;

                if (IsExistenceContent(wrapContentIndex))
                {
                    Slots[i].gameObject.SetActive(true);

                    switch (Inventory.IllustrationType)
                    {
                        case IllustrationType.NPC:
                            // NPC entries are class ids, looked up as NPCILLUSTRATE data. NPCs not
                            // yet gained are dimmed.
                            NpcClassBaseData baseData = Player.Instance.GetNpcClassData(BaseClassEnum.NPCILLUSTRATE, Inventory.IllustrationList[wrapContentIndex]);
                            Slots[i].SetClassByClassData(baseData);
                            Slots[i].SetProtect(baseData.IsLock);
                            Slots[i].SetSelect(Inventory.SelectedIllustrationId == baseData.ClassId);
                            Slots[i].SetDimmed((baseData as NpcIllustrateData).IsGain == false);
                            break;
                        case IllustrationType.EQUIP:
                            int equipItemTableId = (int)Inventory.IllustrationList[wrapContentIndex];
                            Item_Data itemData = M2TableDB.Item.GetDataByID(equipItemTableId);
                            Slots[i].SetItemByItemTableData(itemData);

                            // Equipment that counts toward illustration stats gets the EPIC frame,
                            // and everything else gets COMMON.
                            if (GIllustratedHelper.IsInvolvedInStat(M2EnumHelper.ToEnumFast(itemData.EQUIP_TYPE, ItemEquipType.NONE)))
                            {
                                Slots[i].SetItemRarity(ItemRarity.EPIC);
                            }
                            else
                            {
                                Slots[i].SetItemRarity(ItemRarity.COMMON);
                            }

                            // Key stores the item table id, which UIIllustrationInventory reads
                            // back on click and press.
                            Slots[i].Key = equipItemTableId;
                            Slots[i].SetProtect(false);
                            Slots[i].SetSelect(Inventory.SelectedIllustrationId == equipItemTableId);
                            // The item is dimmed when the class chosen in the inventory cannot
                            // equip it.
                            Slots[i].SetDimmed(GIllustratedHelper.IsClassEquipable(Inventory.SelectedClassId, equipItemTableId) == false);
                            break;
                    }
                }
                else
                {
                    Slots[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            base.gameObject.SetActive(false);
        }
    }
}
