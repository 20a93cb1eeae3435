/*
 * Shows a reward for an item category as the category's first item icon plus a formatted amount,
 * with a tooltip on press. The slot comes from the UI pool on first access to Slot and is freed on
 * disable, so it is rebuilt the next time the object is used.
 */
using UnityEngine;
using SytaVia;

public class UIInstantRewardAssetSlot : MonoBehaviour, IUseUIPool 
{
    private UISlot mSlot;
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

    public Transform SlotPos;
    public UILabel Count;

    private ItemCategory RewardItemCategory;

    public void SetPool()
    {
        UIMgr.Instance.SetPool(ref mSlot, this, SlotPos);
        // The press handler is attached each time the pool creates the slot, so a rebuilt slot
        // still shows the tooltip.
        mSlot.Listener.onPress = OnPressRewardItem;
    }

    public void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    void OnDisable()
    {
        FreePool();
    }

    public void Initialze(SytaVia.ItemCategory category, int amount) 
    {
        // The category is stored so that the press handler can look up the same first item of the
        // category that the icon shows.
        RewardItemCategory = category;
        var itemTable = GItemHelper.GetFirstItemTableDataByCategory(category);

        Slot.SetItemByItemTableData(itemTable);
        // The amount is formatted as a number before it goes into the reward-count string.
        Count.text = M2Util.OutputStringFormat(M2StrID.INSTANT_CLEAR_CONDITION_ASSET_REWARD_COUNT, GUIHelper.GetLabelByNumberFormat(amount));
    }

    public void OnPressRewardItem(GameObject obj, bool state)
    {
        int itemTableId = GItemHelper.GetFirstItemTableIdByCategory(RewardItemCategory);
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state));
    }
}
