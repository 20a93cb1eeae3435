/*
 * Shows one reward item of a VIP package as a pooled item slot with its name and amount. The Slot
 * property takes a slot from the UI pool under SlotRoot on first use, and FreePool hands it back.
 * SetData looks the item up by name, fills the slot and labels, and wires a press on the slot to
 * the item tooltip.
 */
using UnityEngine;

public class UIVipPackageBundleData : UseUIPool
{
    UISlot mSlot;
    public UISlot Slot
    {
        get
        {
            // A freed or never-taken slot is fetched again on the next access.
            if (mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }

    #region 객체 캐싱
    public GameObject SlotRoot;
    public UILabel Name;
    public UILabel RewardAmount;
    #endregion 객체 캐싱

    #region SetPool
    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIVipPackageBundleData>(ref mSlot, this, SlotRoot);
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }
    #endregion

    public void SetData(SytaVia.RewardItemData data)
    {
        var itemTableData = M2TableDB.Item.GetDataByNAME(data.RewardItemId);

        Slot.SetItemByItemTableData(itemTableData);
        // Assigning the handler, rather than adding it, replaces the one left by an earlier
        // SetData, so a reused entry shows only the current item's tooltip.
        Slot.Listener.onPress = (obj, state) => OnPressItem((int)itemTableData.ID, obj, state);

        Name.text = M2Util.OutputString(itemTableData.STRING, StringType.ITEM, true);
        RewardAmount.text = M2Util.OutputStringFormat(M2StrID.COMMON_TEXT_ITEM_AMOUNT, data.RewardAmount);

    }

    void OnPressItem(int itemTableId, GameObject obj, bool state)
    {
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state));
    }

}
