/*
 * Recycled list cell that shows one of the player's new NPCs in a pooled slot. The recycling base
 * calls UpdateWrapContent with a list index. The cell hides itself when the index is past the
 * player's new-NPC count; otherwise it looks up the NPC's db id, fetches its class data and hands
 * that to the slot. The slot is taken from the UI pool on first access and returned when the
 * object is disabled.
 */
using M2Client;

public class UINewNpcBundle : UIRecyclingUpdater<PageNewNpc>, IUseUIPool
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
        UIMgr.Instance.SetPool<UISlot, UINewNpcBundle>(ref mSlot, this, transform, SetSlotPostProcess);
    }

    void SetSlotPostProcess(UISlot slot)
    {
        slot.SafeGetComponent<UIDragScrollView>();
    }

    public void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }

    /// <summary>
    /// Returning the slot here means the first Slot access after re-enabling takes a slot from the
    /// pool again through SetPool.
    /// </summary>
    void OnDisable()
    {
        FreePool();
    }

    public override bool IsExistenceContent(int index)
    {
        if (index < 0 || index >= Player.Instance.GetNewNpcCount())
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            long NpcDbId = Player.Instance.GetNewNpcDbId(index);
            NpcClassData classData = Player.Instance.GetNpcClassData(NpcDbId);

            Slot.SetClassByClassData(classData);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
