/*
 * Draws one list-view row from the inventory's sorted id list. The recycling content passes a list
 * index, and the row shows the id at that index. The row is marked selected when that id equals
 * SelectedIllustrationId. Clicks go to the inventory's OnClickList.
 */
using UnityEngine;
using System;

using SytaVia;
using M2Client;

/// <summary>
/// One list-view row showing a single illustration entry.
/// </summary>
public class UIIllustrationListBundle : UIRecyclingUpdater 
{
    public UIIllustrationInventory      Inventory;
    public UISlotSimpleInfoBundleData   BundleData;

    public override void Init()
    {
        // Inventory must be assigned before Init runs, because its OnClickList is bound here.
        BundleData.OnClickEventListener.onClick = Inventory.OnClickList;

        UIDragScrollView dragScroll = BundleData.SafeGetComponent<UIDragScrollView>();
    }

    public override bool IsExistenceContent(int index)
    {
        // Any index outside the list hides the row.
        if (index < 0 || index >= Inventory.IllustrationList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            base.gameObject.SetActive(true);

            // The stored long id is narrowed to int for the table lookups below.
            int tableId = (int)Inventory.IllustrationList[index];

            switch (Inventory.IllustrationType)
            {
                case IllustrationType.NPC:
                    BundleData.SetIlloustratedNpcData(tableId, Inventory.SelectedIllustrationId == tableId, UISlotSimpleInfoBundleData.UISlotSimpleInfoType.IllustratedNpc);
                    break;
                case IllustrationType.EQUIP:
                    // The third argument marks whether the selected class can equip the item.
                    BundleData.SetItemData(tableId, Inventory.SelectedIllustrationId == tableId, GIllustratedHelper.IsClassEquipable(Inventory.SelectedClassId, tableId));
                    // This uses the same rule as the grid view: equip types that count toward
                    // stats show as EPIC, and all others as COMMON.
                    Item_Data itemData = M2TableDB.Item.GetDataByID(tableId);
                    if (GIllustratedHelper.IsInvolvedInStat(M2EnumHelper.ToEnumFast(itemData.EQUIP_TYPE, ItemEquipType.NONE)))
                    {
                        BundleData.Slot.SetItemRarity(ItemRarity.EPIC);
                    }
                    else
                    {
                        BundleData.Slot.SetItemRarity(ItemRarity.COMMON);
                    }
                    break;
            }
        }
        else
        {
            // An index past the list end only hides the row, and its previous content stays set.
            base.gameObject.SetActive(false);
        }
    }
}
