/*
 * Recycled row of a higher equip item list owned by a PageHigherEquipItemList. Indexes inside the
 * page's EquipList show the row and let the page draw that equip into this row's slot; other
 * indexes hide it. The slot comes from the UI pool on first use and is handed back whenever the
 * row is disabled.
 */
using M2Client;
using UnityEngine;


public class UIHigherEquipItemListBundle : UIRecyclingUpdater<PageHigherEquipItemList>, IUseUIPool
{
    private UISlot mSlot;
    public UISlot Slot
    {
        get
        {
            // A null slot, as before first use, is fetched from the pool here.
            if (mSlot == null)
            {
                SetPool();
            }

            return mSlot;
        }
    }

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
        if (index < 0 || index >= mPageView.EquipList.Count)
        {
            return false;
        }
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);

            // 장착 슬롯을 클릭할 수 있는 경우도 있어서 굳이 리스트 아이템에서는 막지 않겠습니다.
            gameObject.SafeGetComponent<UIDragScrollView>();

            EquipItem equip = mPageView.EquipList[index];

            mPageView.UpdateItemSlot(Slot, equip, index);
        }
        else
        {
            // Hide
            gameObject.SetActive(false);
        }
    }
}
