/*
 * Fills one pooled item slot with a phone-number event reward. SetData looks the item up by its
 * name key, shows it with its amount and checks it once the player can no longer receive the
 * reward. Pressing the slot opens that item's tooltip.
 */
using UnityEngine;

public class UIPhoneNumberEventRewardBundleData : UseUIPool {
    UISlot mSlot;

    /// <summary>
    /// Takes a slot from the UI pool on first access; UseUIPool returns it on disable.
    /// </summary>
    public UISlot Slot {
        get {
            if(mSlot == null) {
                this.SetPool();
            }

            return mSlot;
        }
    }

    private string mRewardItemKey;

    public override void SetPool() {
        UIMgr.Instance.SetPool(ref mSlot, this, gameObject);
    }
    public override void FreePool() {
        UIMgr.FreePool(ref mSlot);
    }

    public void SetData(SytaVia.RewardItemData rewardItemData) {
        this.mRewardItemKey = rewardItemData.RewardItemId;

        Item_Data itemData = M2TableDB.Item.GetDataByNAME(mRewardItemKey);

        Slot.SetItemByItemTableData(itemData, rewardItemData.RewardAmount);
        Slot.Listener.onPress = OnItemSlotPressed;

        bool check = !Player.Instance.CanReceivePhoneNumberReward();

        Slot.SetCheck(check);
        
    }    
    
    public void OnItemSlotPressed(GameObject go ,bool state) {

        Item_Data itemData = M2TableDB.Item.GetDataByNAME(mRewardItemKey);
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(go, Player.Instance, (int)itemData.ID, state));
    }  
}
