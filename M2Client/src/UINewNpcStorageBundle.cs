/*
 * Recycled list cell that shows one entry of the player's new-NPC storage in a pooled slot.
 * In-range indices are turned into a storage db id, then into the stored data, which the slot
 * displays. Out-of-range indices hide the cell. The slot is pooled lazily and freed on disable.
 */
using SytaVia;
using M2Client;
using NpcStorageData = M2Client.NpcStorageData;

public class UINewNpcStorageBundle : UIRecyclingUpdater<PageNewNpc>, IUseUIPool
{
    private UISlot mSlot;

    public UISlot Slot {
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
        UIMgr.Instance.SetPool<UISlot, UINewNpcStorageBundle>(ref mSlot, this, transform, SetSlotPostProcess);
    }

    void SetSlotPostProcess(UISlot slot)
    {
        slot.SafeGetComponent<UIDragScrollView>();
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
        if (index < 0 || index >= Player.Instance.GetNewNpcStorageCount())
            return false;
        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            // There are two lookups: the index gives a storage db id, and the db id gives the
            // stored data. The slot shows that data through the same SetClassByClassData call the
            // new-NPC list uses.
            long dbId = Player.Instance.GetNewNpcStorageDbid(index);
            NpcStorageData classData = Player.Instance.GetNpcStorageData(dbId);

            Slot.SetClassByClassData(classData);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
