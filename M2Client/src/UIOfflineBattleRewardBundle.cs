/*
 * Recycled list cell for one offline battle reward. It shows the reward item and amount in a
 * pooled slot placed under SlotPos, and opens an item tooltip when the slot is pressed. The reward
 * shown is stored so the press handler can read it, and it is cleared when the cell goes out of
 * range.
 */
using System;
using UnityEngine;
using SytaVia;

public class UIOfflineBattleRewardBundle : UIRecyclingUpdater<PageOfflineBattleReward>, IUseUIPool
{
    private UISlot mSlot;
    public Transform SlotPos;

    private RewardItem mRewardItemData;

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

    public void SetPool()
    {
        // The press handler and drag component are set after each pool take, because the slot is
        // returned on disable and may come back as a different instance.
        UIMgr.Instance.SetPool<UISlot, UIOfflineBattleRewardBundle>(ref mSlot, this, SlotPos);
        mSlot.Listener.onPress = OnPressRewardItem;
        mSlot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    void OnDisable()
    {
        FreePool();
    }

    public override void Init()
    {
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.RewardList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            mRewardItemData = mPageView.RewardList[index];

            Item_Data itemTableData = M2TableDB.Item.GetDataByID(mRewardItemData.ItemTableId);
            int itemAmount = mRewardItemData.ItemAmount;

            Slot.SetItemByItemTableData(itemTableData, itemAmount);
        }
        else
        {
            gameObject.SetActive(false);
            // Clearing the reward makes a press on a hidden cell's slot do nothing.
            mRewardItemData = null;
        }
    }

    public void OnPressRewardItem(GameObject obj, bool state)
    {
        if (mRewardItemData == null)
            return;

        // The tooltip takes the pressed object, the press state and the reward's item id and
        // amount.
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, mRewardItemData.ItemTableId, state, true, mRewardItemData.ItemAmount));
    }
}
