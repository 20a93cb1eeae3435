/*
 * Recycled row over the page's EquipableList. Init wires the equip and info buttons to the page
 * once. Each refill passes the entry's item (Value) and power (Key) to the bundle data, or hides
 * the row past the list end.
 */
using UnityEngine;
using SytaVia;
using M2Client;

public class UIEquipmentSelectBundle : UIRecyclingUpdater<PageEquipmentSelect>
{
    public UIEquipmentSelectBundleData BundleData;

    //
    // Methods
    //
    public override void Init()
    {
        BundleData.EquipListener.onClick = mPageView.OnClickEquip;
        BundleData.EquipInfoListener.onClick = mPageView.OnClickEquipInfo;
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.EquipableList.Count)
        {
            return false;
        }

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            this.gameObject.SetActive(true);

            BundleData.Slot.Listener.onClick = mPageView.OnClickEquipInfo;
            BundleData.SetData(mPageView.EquipableList[index].Value, mPageView.EquipableList[index].Key);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
