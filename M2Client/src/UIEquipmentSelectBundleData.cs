/*
 * Fills one equipment-choice row: item slot, name coloured by rarity, combat power, rarity and
 * class icons, and a line naming who uses the item. The slot is taken from a UI pool on first
 * access through Slot, and FreePool returns it. SetData always calls SetEmpty first, so values
 * from a previous item in a recycled row are cleared.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using SytaVia;
using M2Client;
using EquipItem = M2Client.EquipItem;
using PcClassData = M2Client.PcClassData;

public class UIEquipmentSelectBundleData : UseUIPool
{
    private UISlot mSlot;

    public GameObject SlotRoot;
    public UILabel ItemName;
    public UILabel EquipClassInfo;
    public UICombatPoint ItemCombatPower;
    public UIItemRarityIcon ItemRarityIcon;
    public UIItemRarityIcon ItemEquipableClassIcon;
    public UIEventListener EquipListener;
    public UIEventListener EquipInfoListener;

    [System.NonSerialized]
    public EquipItem EquipItemData;

    /// <summary>
    /// Label width is 270 when the class icon is hidden and 180 when it is shown.
    /// </summary>
    private int mMaxEquipClassInfoLabelWidth = 270;
    private int mMinEquipClassInfoLabelWidth = 180;

    /// <summary>
    /// Lazy: the first read takes a slot from the pool under SlotRoot.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
            {
                SetPool();
            }

            return mSlot;
        }
    }

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIEquipmentSelectBundleData>(ref mSlot, this, SlotRoot, SetSlotPostProcess);
    }

    /// <summary>
    /// Runs on each pooled slot and asks for a UIDragScrollView on it.
    /// </summary>
    public void SetSlotPostProcess(UISlot slot)
    {
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public override void FreePool()
    {
        UIMgr.FreePool<UISlot>(ref mSlot);
    }

    public void SetEmpty()
    {
        Slot.ResetSlot();
        SetItemLock(false);

        ItemName.text = string.Empty;
        EquipClassInfo.text = string.Empty;

        GUIHelper.UpdateLabelColorByRarity(ItemName, ItemRarity.Junk);
        ItemRarityIcon.SafeSetActive(false);
        ItemEquipableClassIcon.SafeSetActive(false);
    }

    public void SetData(EquipItem equipData, int itemPower)
    {
        SetEmpty();

        ItemRarity tItemRarity = equipData.Rarity;

        EquipItemData = equipData;

        Slot.SetItemByEquipDbData(equipData);
        // The slot key holds the item's database id.
        Slot.Key = (long)EquipItemData.EquipItemDbId;

        SetItemLock(equipData.Lock);
        ItemName.text = GItemHelper.GetName(equipData);
        ItemCombatPower.SetCombat(itemPower);

        GUIHelper.UpdateLabelColorByRarity(ItemName, tItemRarity);
        GUIHelper.UpdateRarityIcon(tItemRarity, ItemRarityIcon);

        GUIHelper.UpdateEquipableItemByEquipLimitType(EquipItemData.ItemTableId, ItemEquipableClassIcon);

        // Runs after the class icon update because it reads the icon's active state to pick the
        // label width.
        SetItemEquipClassInfo();
    }

    public void SetItemLock(bool isLock)
    {
        Slot.SetProtect(isLock);
    }

    /// <summary>
    /// Names the item's user according to where the item is held. On a PC it shows that class's
    /// level and name plus the ITEM_INFO_EQUIP_PC text. On an NPC it shows the NPC's level and
    /// name. In the main inventory it shows the PC class whose preset holds the item, if any. In
    /// every other case the text stays empty from SetEmpty.
    /// </summary>
    private void SetItemEquipClassInfo()
    {
        if (!ItemEquipableClassIcon.gameObject.activeSelf)
        {
            EquipClassInfo.SetDimensions(mMaxEquipClassInfoLabelWidth, EquipClassInfo.height);
        }
        else
        {
            EquipClassInfo.SetDimensions(mMinEquipClassInfoLabelWidth, EquipClassInfo.height);
        }

        int iLevel = 0;

        if (EquipItemData.InvenType == ItemInventoryType.EquippedPCInven)
        {
            PcClassData tClassData = Player.Instance.GetPcClassDataByDbId(EquipItemData.EquipOwner);

            StringBuilder tBuilder = new StringBuilder();
            tBuilder.Append(GClassHelper.GetPcClassName(tClassData.ClassId));
            tBuilder.Append(M2Util.OutputString(M2StrID.ITEM_INFO_EQUIP_PC));

            iLevel = (short)tClassData.Level;

            EquipClassInfo.text = M2Util.OutputStringFormat(M2StrID.PAGE_EQUIPMENTSELECT_EQUIP_CLASSINFO, new object[]
            {
				iLevel,
				tBuilder
            });
        }
        else if (EquipItemData.InvenType == ItemInventoryType.EquippedNpcInven)
        {
            string tClassName = string.Empty;

            NpcClassBaseData tClassData = Player.Instance.GetNpcClassData(BaseClassEnum.NPC, EquipItemData.EquipOwner);
            tClassName = GClassHelper.GetNpcClassName(tClassData);

            iLevel = (short)tClassData.Level;

            EquipClassInfo.text = M2Util.OutputStringFormat(M2StrID.PAGE_EQUIPMENTSELECT_EQUIP_CLASSINFO, new object[]
            {
				iLevel,
				tClassName
            });
        }
        else if (EquipItemData.InvenType == ItemInventoryType.MainInven)
        {
            KeyValuePair<long, byte> tPresetData = Player.Instance.GetPresetEquipmentPcClassData(EquipItemData.EquipItemDbId);

            // A non-positive class id means no preset holds this item, so the label stays empty.
            if (tPresetData.Key > 0)
            {
                PcClassData tClassData = Player.Instance.GetPcClassDataByDbId(tPresetData.Key);

                StringBuilder tBuilder = new StringBuilder();
                tBuilder.Append(GClassHelper.GetPcClassName(tClassData.ClassId));
                tBuilder.Append(M2Util.OutputString(M2StrID.ITEM_INFO_EQUIP_PC));

                iLevel = (short)tClassData.Level;

                EquipClassInfo.text = M2Util.OutputStringFormat(M2StrID.PAGE_EQUIPMENTSELECT_EQUIP_CLASSINFO, new object[]
                {
				    iLevel,
				    tBuilder
                });
            }
        }
    }
}
