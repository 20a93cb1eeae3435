/*
 * Recycled row of the expire item list holding one pooled slot, made lazily by Slot. A valid index
 * hands the slot, VipLabel, the ExpireList entry and the index to the page's UpdateItemSlot; other
 * indices hide the row. OnDisable returns the slot to the pool, so the next access rebuilds it.
 */
using UnityEngine;

public class UIExpireListBundle : UIRecyclingUpdater<PageExpireItemList>, IUseUIPool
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
        UIMgr.Instance.SetPool<UISlot, UIExpireListBundle>(ref mSlot, this, transform, null);
        mSlot.SafeGetComponent<UIDragScrollView>();
        // mPageView must be set before the first Slot access, since the press handler comes from
        // it.
        mSlot.Listener.onPress = mPageView.OnPressSlot;
    }

    public void FreePool()
    {
        UIMgr.FreePool(ref mSlot, null);
    }

    void OnDisable()
    {
        FreePool();
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= mPageView.ExpireList.Count)
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            gameObject.SafeGetComponent<UIDragScrollView>();

            // 값 세팅.
            var data = mPageView.ExpireList[index];
            mPageView.UpdateItemSlot(Slot, VipLabel, data, index);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
