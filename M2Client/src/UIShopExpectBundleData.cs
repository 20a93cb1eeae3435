/*
 * Shows an item slot and its name. The slot is taken from the UI pool under SlotRoot on first
 * access through Slot, so SetData works without SetPool being called first.
 */
using SytaVia;
using UnityEngine;

public class UIShopExpectBundleData : UseUIPool
{
    private UISlot mSlot;

    [Header("SlotPack")]
    public GameObject SlotRoot;

    [Header("Label")]
    public UILabel Name;

    //---------------------------------------------
    // property
    //---------------------------------------------

    public UISlot Slot
    {
        // Lazy getter: the first read with no slot asks the pool for one, and later reads reuse
        // it.
        get
        {
            if (mSlot == null)
                SetPool();

            return mSlot;
        }
    }

    //---------------------------------------------
    // override M2MonoBase
    //---------------------------------------------

    //층돌을 피하기 위해서 재정의한다.
    public override void SetPool()
    {
        UIMgr.Instance.SetPool<UISlot, UIShopExpectBundleData>(ref mSlot, this, SlotRoot);
    }

    //층돌을 피하기 위해서 재정의한다.
    public override void FreePool()
    {
        UIMgr.FreePool(ref mSlot);
    }
    //---------------------------------------------
    // public
    //---------------------------------------------

    public void SetData(Item_Data data)
    {
        // Goes through the Slot property, not the field, so the pooled slot is created if it is
        // missing.
        Slot.SetItemByItemTableData(data);
        Name.text = M2Util.OutputString(data.STRING, StringType.ITEM);
    }
}
