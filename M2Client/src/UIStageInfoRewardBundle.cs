/*
 * Fills one row of a recycled list of stage rewards from the page's StageRewardItemList. The slot
 * pool is built lazily through Slots, laid out in one line at ItemSize spacing, and freed on
 * disable.
 */
using UnityEngine;

public class UIStageInfoRewardBundle : UIRecyclingUpdater<PageWorldMapStageInfo>, IUseUIPool
{
	private UISlot[] mSlots;
	public UISlot[] Slots
	{
		get
		{
			if (mSlots.IsEmpty())
			{
				SetPool();
			}
			return mSlots;
		}
	}

	public void SetPool()
	{
		int numPerLine = Content.ItemCountPerLine;
		int slotSize = Content.ItemSize;
		int line = 1;

		UIMgr.Instance.SetPools(ref mSlots, this, this.transform, numPerLine, SetSlotsPostProcess); // Size : 65, 65
		GUIHelper.SetPositionSlot(slotSize, slotSize, numPerLine, line, mSlots, true);
	}

	private void SetSlotsPostProcess(UISlot slot, int index)
	{
		// A press on any slot goes to the page's OnPressRewardItem.
		slot.Listener.onPress = mPageView.OnPressRewardItem;
		slot.SafeGetComponent<UIDragScrollView>();
	}

	public void FreePool()
	{
		UIMgr.FreePools(ref mSlots);
	}

	private void OnDisable()
	{
		// The pool is built again on the next read of Slots.
		FreePool();
	}

	#region UIRecyclingUpdater
	public override bool IsExistenceContent(int index)
	{
		if (this.mPageView != null)
		{
			if ((index >= 0) && (index < mPageView.StageRewardItemList.Count))
			{
				return true;
			}
			return false;
		}
		return false;
	}

	public override void UpdateWrapContent(int index)
	{
		gameObject.SetActive(true);
		if (IsExistenceContent(index))
		{
			for (int i = 0; i < Slots.Length; i++)
			{
				// Slot i shows list item index + i: with index 6, three slots and seven items,
				// slot 0 shows item 6, and the other two are hidden with Key -1.
				int listIndex = index + i;
				if (IsExistenceContent(listIndex))
				{
					Slots[i].gameObject.SetActive(true);

					int itemID;
					int itemValue;
					itemID = (int)mPageView.StageRewardItemList[listIndex].Key;
					itemValue = (int)mPageView.StageRewardItemList[listIndex].Value;

					Item_Data itemData = M2TableDB.Item.GetDataByID(itemID);
					// Items with an equip type show no count.
					if (!itemData.EQUIP_TYPE.IsNullOrEmtpyOrZero())
					{
						itemValue = 0;
					}
					Slots[i].SetItemByItemTableData(itemData, itemValue);
					Slots[i].Key = listIndex;
				}
				else
				{
					Slots[i].gameObject.SetActive(false);
					Slots[i].Key = -1;
				}
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	#endregion
}
