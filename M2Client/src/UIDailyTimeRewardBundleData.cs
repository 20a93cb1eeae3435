/*
 * Presents one daily time reward row: a pooled item slot, time label, background, completion mark
 * and indicator. The slot is created on the first access of Slot and released by FreePool. Its
 * press handler opens an item tooltip using the table ID that SetSlotInfo stored in Slot.Key.
 */
using UnityEngine;

public class UIDailyTimeRewardBundleData : UseUIPool
{
    private UISlot mSlot;
    public UISlot Slot
    {
        get
        {
            // Null until first use or after FreePool, so any later use of Slot creates the pooled
            // slot again.
            if (mSlot == null)
            {
                SetPool();
            }
            return mSlot;
        }
    }
    public UILabel TimeLabel;
    public UISprite BG;
    public GameObject SlotPos;
    public GameObject CompleteObj;
    public UIIndicator Indicator;

    [System.NonSerialized]
	public int Index;


    public override void SetPool()
	{
		// Places the slot under SlotPos and passes it to SetSlotPostProcess, which attaches the
		// press handler.
		UIMgr.Instance.SetPool<UISlot, UIDailyTimeRewardBundleData>(ref mSlot, this, SlotPos.transform, SetSlotPostProcess);
	}
	private void SetSlotPostProcess(UISlot slot)
	{
		slot.Listener.onPress = OnPressReward;
		slot.SafeGetComponent<UIDragScrollView>();
	}

    public override void FreePool()
	{
		UIMgr.FreePool<UISlot>(ref mSlot);
	}

    private void Awake()
    {
        // Positions the indicator against the background once, when the component wakes.
        Indicator.UpdateIndicatorPos(BG.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
    }

    public void SetClickReward(UIEventListener.VoidDelegate onClick)
    {
        Slot.Listener.onClick = onClick;
    }

    public void SetRewardInfo(bool rewardOK)
    {
        if( rewardOK )
        {
            BG.spriteName = "BG_LIST_002";
        }
        else
        {
            BG.spriteName = "BG_LIST_001";
        }
    }

    public void SetRewardComplete(bool rewardState)
    {
        CompleteObj.SafeSetActive(rewardState);
    }

    public void SetTimeText(int minute)
    {
        TimeLabel.text = string.Format(M2Util.OutputString(M2StrID.TEXT_MINUTE), minute);
    }

    public void SetIndicator(bool enable)
    {
        Indicator.SafeSetActive(enable);
    }

    public void SetSlotInfo(Item_Data itemTableData, int amount = 0)
    {
        Slot.SetItemByItemTableData(itemTableData, amount);
        // OnPressReward reads Key back, so it must be set whenever a new item is shown.
        Slot.Key = (int)itemTableData.ID;
    }

    void OnPressReward(GameObject obj, bool state)
    {        
        UISlot owner = obj.GetComponent<UISlot>();
        int itemTableId = (int)owner.Key;
        // Press state is passed through, so the tooltip handling receives both press and release.
        M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, itemTableId, state, true));
    }
}
