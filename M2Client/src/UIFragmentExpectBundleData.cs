/*
 * Shows one item as a pooled slot under SlotRoot plus a name label. Slot creates the pool entry on
 * first access and FreePool returns it. SetData fills the slot from the table data and the label
 * from its STRING.
 */
using UnityEngine;

public class UIFragmentExpectBundleData : UseUIPool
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

    public GameObject SlotRoot;
    public UILabel Name;

    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIFragmentExpectBundleData>(ref mSlot, this, SlotRoot, null);
    }

    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot, null);
    }

    public void SetData(Item_Data data)
    {
        Slot.SetItemByItemTableData(data);
        Name.text = M2Util.OutputString(data.STRING, StringType.ITEM);
    }
}
