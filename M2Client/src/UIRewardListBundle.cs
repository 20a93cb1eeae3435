/*
 * Recycling updater for the reward list page. For each data index it shows or hides itself and
 * fills a pooled slot through the page's NPC or item slot method. The slot is taken from the UI
 * pool on first use through Slot and returned whenever the object is disabled, so hidden entries
 * hold no slot.
 */
using UnityEngine;
using SytaVia;

public class UIRewardListBundle : UIRecyclingUpdater<PageRewardList>, IUseUIPool
{
    private UISlot mSlot;

    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
                SetPool();

            return mSlot;
        }
    }
    public UIVipLabel VipLabel;

    public void SetPool()
    {
        UIMgr.Instance.SetPool(ref mSlot, this, transform);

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

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.RewardList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index) == false)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        gameObject.SafeGetComponent<UIDragScrollView>();
        var rewardData = mPageView.RewardList[index];

        // NPC rewards use the class slot layout; every other reward type uses the item layout.
        if (rewardData.GetRewardType() == PageRewardListItemType.NPC)
            mPageView.UpdateClassSlot(Slot, VipLabel, rewardData, index);
        else
            mPageView.UpdateItemSlot(Slot, VipLabel, rewardData, index);
    }
}
