/*
 * Recycled list cell that shows one of the player's new-NPC soul stones as an item slot. An index
 * inside the player's soul stone count is mapped to an item table id, and that item's table data
 * goes to a pooled slot; an index outside the count hides the cell. The slot is taken from the
 * pool lazily and released on disable.
 */
using SytaVia;
using M2Client;

public class UINewNpcSoulStoneBundle : UIRecyclingUpdater<PageNewNpc>, IUseUIPool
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

    public void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UINewNpcSoulStoneBundle>(ref mSlot, this, transform, SetSlotPostProcess);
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
        if (index < 0 || index >= Player.Instance.GetNewNpcSoulStoneCount())
            return false;

        return true;
    }

    public override void UpdateWrapContent(int index)
    {
        if (IsExistenceContent(index))
        {
            gameObject.SetActive(true);
            // The index gives an item table id, not a db id, so the item data comes straight from
            // the item table.
            Item_Data itemTableData = M2TableDB.Item.GetDataByID(Player.Instance.GetNewNpcSoulStoneItemTableId(index));

            // The amount is passed as 0, so the slot gets only the soul stone's table data.
            Slot.SetItemByItemTableData(itemTableData, 0);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
