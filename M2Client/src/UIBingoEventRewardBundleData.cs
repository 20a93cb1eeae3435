/*
 * Fills one accumulated-reward cell. SetData formats the index label and looks up the reward item
 * by name to configure a pooled UISlot. It then reads the player's completed-reward set and
 * CanReciveBingoAccumulateReward to dim the slot, show the received label, and switch the
 * highlight and indicator on or off.
 */
using UnityEngine;
using System;
using M2;
using SytaVia;

public class UIBingoEventRewardBundleData : UseUIPool
{
	private UISlot		mSlot;
	public UIIndicator	Indicator;		// 보상받을 준비가 되었음을 체크하는 Indicator

	[NonSerialized]	public	UIEventListener.VoidDelegate    OnClickItemSlot;
    [NonSerialized] public 	UIEventListener.BoolDelegate	OnItemSlotPressed;
	
	public GameObject	HighlightObject;
	public UILabel		NumberLabel;			
	public UILabel		RecieveLabel;			// 보상받았을때 읽으키는 레이블
	public UIWidget		SlotLayout;


    /// <summary>
    /// Creates the pooled slot on first access, so SetData works even when SetPool was not called
    /// beforehand.
    /// </summary>
    public UISlot Slot
    {
        get
        {
            if (mSlot == null)
				SetPool();

            return mSlot;
        }
    }

	public override void SetPool()                                                          // Pool 등록
	{
		UIMgr.Instance.SetPool<UISlot, UIBingoEventRewardBundleData>(ref mSlot, this, SlotLayout , (target) =>
			{
			    target.SafeGetComponent<UIDragScrollView>();
			});		
	}

	public override void FreePool()                                                         // Pool 해제
	{
        UIMgr.FreePool<UISlot>(ref mSlot);
	}


    void Awake()
    {
        // Places the indicator inside the highlight object once, when the component wakes.
        Indicator.UpdateIndicatorPos(HighlightObject.transform, UIIndicator.INDICATOR_POS_TYPE.BUTTON_INNER);
	}

	public void SetData(BingoRewardInfo data)
	{
		NumberLabel.text = M2Util.OutputStringFormat(M2StrID.BINGO_ACCUMULATE_REWARD_INDEX, data.Key);

        var dataKey = data.Value.RewardItemId;
        var itemTable = M2TableDB.Item.GetDataByNAME(dataKey);

        // data.Key is used both as the label argument and as the numeric slot key, so it must be
        // an integer string; for example "3" gives index 3, which the completion and claimability
        // checks below also use.
        int index = int.Parse(data.Key);
		Slot.Key = index;
		Slot.SetItemByItemTableData(itemTable, data.Value.RewardAmount);

		// Reassigned on every SetData call, so the slot always carries the delegates set by the
		// owning bundle's Init.
		Slot.Listener.onClick = OnClickItemSlot;
        Slot.Listener.onPress = OnItemSlotPressed;
        
        var isCompleteReward = Player.Instance.BingoAccumulateRewardCompleteSet.Contains(index);
		Slot.SetDimmed(isCompleteReward);

        RecieveLabel.gameObject.SetActive(isCompleteReward);

        var canReciveReward = Player.Instance.CanReciveBingoAccumulateReward(index);
		HighlightObject.SetActive(canReciveReward);

        Indicator.SetVisible(canReciveReward);
	}
}
