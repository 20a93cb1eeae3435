/*
 * Drives an equipment preview for a character model of class ModelClass, with MAIN, SUB, ARMOR and
 * WING slots. ModelEquipItems holds one item table id per slot, indexed by ModelEquipSlot, with 0
 * meaning empty. Every change goes through SetEquipSlotInfo to redraw that slot's pooled UISlot,
 * and RefreshModel sends the whole array to the shared character model. Slots are pooled in
 * SetPool, which also runs lazily through Slots, and SetSlotsPostProcess sets each one up by
 * index. EquipModel maps an item's equip type to a slot, and may clear the other weapon slot along
 * the way.
 */
using System;
using UnityEngine;
using M2Client;
using SytaVia;
using static M2TableDB;
using M2;

public class UIModelEquipInfo : UseUIPool 
{
    /// <summary>
    /// EquipRoots, EquipIcons and EquipDescs are indexed by ModelEquipSlot. EquipRoots needs at
    /// least ModelEquipSlot.MAX entries, since SetPool reads that many.
    /// </summary>
    public GameObject[] EquipRoots = null;
    public UISprite[] EquipIcons = null;
    public UILabel[] EquipDescs = null;

    private UISlot[] mSlots = null;
    public UISlot[] Slots
    {
        // When mSlots is empty, the pool is built before it is returned.
        get { if (mSlots.IsEmpty()) SetPool(); return mSlots; }
    }

    public int ModelClass = 0;
    /// <summary>
    /// Values are stored as M2Int64 and cast to int wherever they are read or compared as item ids.
    /// </summary>
    public M2Int64[] ModelEquipItems = new M2Int64[(int)ModelEquipSlot.MAX];
    /// <summary>
    /// MAX means no selection: no slot index equals it, so UpdateUI highlights nothing.
    /// </summary>
    public ModelEquipSlot SelectedSlot = ModelEquipSlot.MAX;
    /// <summary>
    /// Called with the clicked slot's item id, which is 0 for an empty slot. It is invoked without
    /// a null check, so it has to be assigned before any slot can be clicked.
    /// </summary>
    public Action<int> SetItemInfo = null;

    public override void SetPool()
    {
        int poolCount = (int)ModelEquipSlot.MAX;
        Transform[] roots = new Transform[poolCount];
        
        for (int i = 0; i < poolCount; ++i) 
            roots[i] = EquipRoots[i].transform;
        
        // Creates one slot under each root; SetSlotsPostProcess receives each slot together with
        // the index it treats as a ModelEquipSlot.
        UIMgr.Instance.SetPools(ref mSlots, this, roots, SetSlotsPostProcess);
    }

    private void SetSlotsPostProcess(UISlot slot, int index)
    {
        ModelEquipSlot slotType = (ModelEquipSlot)index;

        // color
        slot.SetDimmedColor(0,0,0);

        // slotType is a per-call local, so each click handler keeps its own slot.
        slot.Listener.onClick = (GameObject obj) =>
        {
            OnClickEquipSlot(slotType);
        };

        // Every slot starts out showing its placeholder icon and label.
        UpdateEquipSlot(EquipDescs[index], EquipIcons[index], slotType);
    }

    public override void FreePool()
    {
        UIMgr.FreePools(ref mSlots);
    }

    void OnEnable()
    {
        // Each enable rebuilds the pool and clears all items and the selection, so the preview
        // does not carry equipment from one opening to the next.
        SetPool();
        ResetModelEquip();
    }

    private void OnClickEquipSlot(ModelEquipSlot slotType)
    {
        // The item id is reported first, and then the selection highlight is redrawn.
        SetItemInfo((int)ModelEquipItems[(int)slotType]);
        SelectedSlot = slotType;
        UpdateUI();
    }
    public void UpdateUI()
    {
        for (int i = 0; i < Slots.Length; ++i) 
            Slots[i].SetSelect(i == (int)SelectedSlot);
    }
    public void SetEquipSlotInfo(ModelEquipSlot slotType, int itemTableId)
    {
        UISlot slot = Slots[(int)slotType];

        // A positive id hides the placeholder and shows the item. Its rarity is MERIT when its
        // equip type counts toward stats and COMMON otherwise. Zero or a negative id resets the
        // slot and restores the placeholder.
        if (itemTableId > 0)
        {
            EquipDescs[(int)slotType].SafeSetActive(false);
            EquipIcons[(int)slotType].SafeSetActive(false);

            Item_Data itemTableData = Item.GetDataByID(itemTableId);

            slot.SetItemByItemTableData(itemTableData, 0);
            if (GIllustratedHelper.IsInvolvedInStat(M2EnumHelper.ToEnumFast<ItemEquipType>(itemTableData.EQUIP_TYPE, ItemEquipType.NONE)))
                slot.SetItemRarity(ItemRarity.MERIT);
            else 
                slot.SetItemRarity(ItemRarity.COMMON);

            // Key holds the item table id shown in the slot.
            slot.Key = itemTableId;
            slot.SetProtect(false);

            slot.SetSelect(this.SelectedSlot == slotType);
            slot.SetDimmed(false);
        }

        else
        {
            EquipDescs[(int)slotType].SafeSetActive(true);
            EquipIcons[(int)slotType].SafeSetActive(true);

            slot.ResetSlot();
            
            slot.SetDimmedColor(0,0,0);

            UpdateEquipSlot(EquipDescs[(int)slotType], EquipIcons[(int)slotType], slotType);
        }
    }

    /// <summary>
    /// Returns false without changing anything when IsModelEquipable rejects the item or its equip
    /// type matches no case. The WEAPON and WEAPON_RIGHT cases return directly, so they skip the
    /// RefreshModel step even when refreshModel is true.
    /// </summary>
    public bool EquipModel(long itemTableId, bool refreshModel = false)
    {
        if (IsModelEquipable((int)itemTableId) == false)
            return false;

        bool result = false;

        Item_Data itemTableData = Item.GetDataByID((int)itemTableId);

        ItemEquipType itemType = M2EnumHelper.ToEnumFast<ItemEquipType>(itemTableData.EQUIP_TYPE, ItemEquipType.NONE);

        switch (itemType)
        {
            case ItemEquipType.WEAPON:
            {
                // A WEAPON goes to SUB only when SUB is selected and the class's combat types
                // include RANGED or MEDIC. In every other case it goes to MAIN.
                if (SelectedSlot == ModelEquipSlot.SUB)
                {
                    // 보조 무기
                    PC_Class_Data pcClassData = PC_Class.GetDataByID(ModelClass);
                    Class_Equip_Data classEquipData = Class_Equip.GetDataByNAME(pcClassData.CLASS);
                    
                    CombatType[] combatType = GItemHelper.GetCombatType(classEquipData);

                    bool involvAtkType = false;

                    for(int i=0; i<combatType.Length; ++i)
                    {
                        if (combatType[i] == CombatType.RANGED || combatType[i] == CombatType.MEDIC)
                        {
                            involvAtkType = true;
                            break;
                        }
                    }

                    if (involvAtkType == true)
                    {
                        // 해드 무기
                        ModelEquipItems[(int)ModelEquipSlot.SUB] = (int)itemTableData.ID;
                        SetEquipSlotInfo(ModelEquipSlot.SUB, (int)itemTableData.ID);
                    }
                    else
                    {
                        // 보조무기
                        ModelEquipItems[(int)ModelEquipSlot.MAIN] = (int)itemTableData.ID;
                        SetEquipSlotInfo(ModelEquipSlot.MAIN, (int)itemTableData.ID);
                    }
                }
                else
                {
                    // 주무기
                    ModelEquipItems[(int)ModelEquipSlot.MAIN] = (int)itemTableData.ID;
                    SetEquipSlotInfo(ModelEquipSlot.MAIN, (int)itemTableData.ID);
                }

                return true;
            }

            case ItemEquipType.WEAPON_RIGHT:
            {
                // 한손 무기면 주무기
                ModelEquipItems[(int)ModelEquipSlot.MAIN] = (int)itemTableData.ID;
                // Unequipping SUB passes false, so the model is not redrawn here.
                SetEquipSlotInfo(ModelEquipSlot.MAIN, (int)itemTableData.ID);
                
                // 한손 무기를 착용하면 보조 무기는 해제
                UnequipModel(ModelEquipSlot.SUB, false);

                return true;
            }

            // These left-hand types replace MAIN and leave SUB untouched.
            case ItemEquipType.WEAPON_LEFT:
            case ItemEquipType.WEAPON_LEFT_WAND:
            case ItemEquipType.WEAPON_LEFT_BOOK:
            {
                // 보조무기
                ModelEquipItems[(int)ModelEquipSlot.MAIN] = (int)itemTableData.ID;
                SetEquipSlotInfo(ModelEquipSlot.MAIN, (int)itemTableData.ID);
                result = true;
                break;
            }
                
            case ItemEquipType.WEAPON_OFFHAND: 
            {
                // The stored value is cast through long to int. A zero id means MAIN is empty, and
                // nothing is cleared.
                int equippedItemId = (int)(long)ModelEquipItems[(int)ModelEquipSlot.MAIN];

                if (equippedItemId != 0)
                {
                    Item_Data mainItemData = Item.GetDataByID(equippedItemId);
                    ItemEquipType mainWpnEquipType = M2EnumHelper.ToEnumFast<ItemEquipType>(mainItemData.EQUIP_TYPE, ItemEquipType.NONE);
                    
                    // 여기서 반환되는 값은 데이터 테이블에 있으므로 한손 무기가 아닌 경우는 없을 것이지만 그대로 구현 함
                    if (mainWpnEquipType == ItemEquipType.WEAPON_RIGHT)
                    {
                    	// 보조 장비를 착용하면 한손 무기는 해제
                    	UnequipModel(ModelEquipSlot.MAIN, false);
                    }
                }

                // The offhand always lands in SUB, whether or not MAIN was cleared.
                ModelEquipItems[(int)ModelEquipSlot.SUB] = (int)itemTableData.ID;
                SetEquipSlotInfo(ModelEquipSlot.SUB, (int)itemTableData.ID);
                result = true;
                break;
            }

            // Every body-armor type shares the single ARMOR slot.
            case ItemEquipType.ARMOR:
            case ItemEquipType.TOP:
            case ItemEquipType.BOTTOM:
            case ItemEquipType.BOTTOM_FOOT:
            case ItemEquipType.BOTTOM_FOOT_PANTS:
            {
                ModelEquipItems[(int)ModelEquipSlot.ARMOR] = (int)itemTableData.ID;
                SetEquipSlotInfo(ModelEquipSlot.ARMOR, (int)itemTableData.ID);
                result = true;
                break;
            }

            case ItemEquipType.WING:
            {
                ModelEquipItems[(int)ModelEquipSlot.WING] = (int)itemTableData.ID;
                SetEquipSlotInfo(ModelEquipSlot.WING, (int)itemTableData.ID);
                result = true;
                break;
            }
        }
        
        if(result)
        {
            if (refreshModel)
                RefreshModel();
        }

        return result;
    }

    /// <summary>
    /// Refreshes the model by default. EquipModel's internal calls pass false so that at most one
    /// refresh happens, at the end.
    /// </summary>
    public void UnequipModel(ModelEquipSlot slotType, bool refreshModel = true)
    {
        SetEquipSlotInfo(slotType, 0);
        ModelEquipItems[(int)slotType] = 0;
        
        if (refreshModel)
            RefreshModel();
    }

    /// <summary>
    /// Acts only on the selected slot, and only when it holds exactly this id. Other slots holding
    /// the same id are left alone.
    /// </summary>
    public void UnequipModel(int tableId)
    {
        int arrayIndex = (int)SelectedSlot;
        if(ModelEquipItems[arrayIndex] == (long)tableId)
        {
            SetEquipSlotInfo(SelectedSlot, 0);
            ModelEquipItems[arrayIndex] = 0;
            RefreshModel();
        }
    }

    /// <summary>
    /// Clears items, slot visuals and the selection, but does not redraw the model.
    /// </summary>
    public void ResetModelEquip()
    {
        for (int i = 0; i < ModelEquipItems.Length; ++i)
        {
            ModelEquipItems[i] = 0;
        }

        SetEquipSlotInfo(ModelEquipSlot.MAIN, 0);
        SetEquipSlotInfo(ModelEquipSlot.SUB, 0);
        SetEquipSlotInfo(ModelEquipSlot.ARMOR, 0);
        SetEquipSlotInfo(ModelEquipSlot.WING, 0);

        SelectedSlot = ModelEquipSlot.MAX;
    }

    /// <summary>
    /// Uses ModelClass for the class, but takes gender and customization from the player, so the
    /// preview always wears the player's look.
    /// </summary>
    public void RefreshModel()
    {
        // 모델을 갱신함
        PageSystem.Instance.CharacterModel.SetModelShape(ModelClass, Player.Instance.Gender, Player.Instance.GetPcData().CustomizeData, ModelEquipItems, UIPageKind.Page_Illustrations);
    }

    /// <summary>
    /// Requires that the class may equip the item and that its equip type affects the model's
    /// appearance.
    /// </summary>
    public bool IsModelEquipable(int itemTableId)
    {
        Item_Data itemTableData = Item.GetDataByID(itemTableId);

        return GIllustratedHelper.IsClassEquipable(ModelClass, itemTableId) &&
            GIllustratedHelper.IsInvolvedInLook(M2EnumHelper.ToEnumFast<ItemEquipType>(itemTableData.EQUIP_TYPE, ItemEquipType.NONE));
    }

    /// <summary>
    /// Icon and label are blanked first, so a slot type not handled by the switch ends up empty.
    /// </summary>
    public void UpdateEquipSlot(UILabel label, UISprite icon, ModelEquipSlot slot)
    {
        if (icon != null)
            icon.spriteName = string.Empty;

        if (label != null)
            label.text = string.Empty;
        
        switch (slot)
        {
            case ModelEquipSlot.MAIN:
            {
                if (icon != null)
                    icon.spriteName = "ICON_CH_WEAPON_01";

                if (label != null)
                    label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_MAIN, StringType.UI);

                break;
            }
            
            case ModelEquipSlot.SUB:
            {
                if (icon != null)
                    icon.spriteName = "ICON_CH_WEAPON_02";

                if (label != null)
                    label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_SUB, StringType.UI);

                break;
            }

            case ModelEquipSlot.ARMOR:
            {
                if (icon != null)
                    icon.spriteName = "ICON_CH_ARMOR_01";

                if (label != null)
                    label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_ARMOR, StringType.UI);

                break;
            }
            
            case ModelEquipSlot.WING:
            {
                if (icon != null)
                    icon.spriteName = "ICON_CH_WING_01";

                if (label != null)
                    label.text = M2Util.OutputString(M2StrID.CODE_COMMON_TEXT_SLOT_WING, StringType.UI);

                break;
            }
        }
    }
}
