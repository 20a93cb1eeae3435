/*
 * Displays one reward entry of a scrolling list. When the list assigns an index, the entry reads
 * that reward from the page's RewardList. It fills a pooled slot from NPC storage data, equipment
 * data or item table data, depending on the reward's category. The slot is created lazily through
 * the Slot property and released when the object is disabled. Pressing the slot opens a tooltip
 * chosen by the same category rules, using the reward last stored by UpdateWrapContent.
 */
using SytaVia;
using M2Client;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
using NpcStorageData = M2Client.NpcStorageData;

public class UIInstantRewardBundle : UIRecyclingUpdater<PageInstantClearReward>, IUseUIPool
{
	private UISlot mSlot;

	public Transform SlotPos;

	private StageRewardItem mRewardItemData;

	/// <summary>
	/// Builds the pooled slot on first read. After FreePool clears it, the next read builds it
	/// again.
	/// </summary>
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
		UIMgr.Instance.SetPool<UISlot, UIInstantRewardBundle>(ref mSlot, this, SlotPos);
		// The press handler reads mRewardItemData, so it depends on UpdateWrapContent having
		// stored a reward for this entry.
		mSlot.Listener.onPress = OnPressRewardItem;
		mSlot.SafeGetComponent<UIDragScrollView>();
	}

	public void FreePool()
	{
		UIMgr.FreePool(ref mSlot);
	}

	/// <summary>
	/// Returns the slot to the pool whenever the entry is disabled. The Slot property fetches a
	/// fresh one on the next use.
	/// </summary>
	private void OnDisable()
	{
		FreePool();
	}

	public override void Init()
	{
	}

	public override bool IsExistenceContent(int index)
	{
		// Valid indexes run from 0 to Count - 1. With three rewards, index 3 or -1 makes
		// UpdateWrapContent hide the entry.
		if (index < 0 || index >= base.mPageView.RewardList.Count)
		{
			return false;
		}
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			base.gameObject.SetActive(true);
			mRewardItemData = base.mPageView.RewardList[index];
			if (mRewardItemData.ItemCategory == ItemCategory.NPCStorage)
			{
				NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(mRewardItemData.RewardId);
				Slot.SetClassByClassData(npcStorageData);
				return;
			}
			if (mRewardItemData.ItemCategory == ItemCategory.EQUIPMENT)
			{
				long equipItemDBID = mRewardItemData.RewardId;
				EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(equipItemDBID);
				Slot.SetItemByEquipDbData(equipDataByEquipItemDbId);
				return;
			}
			// A RewardId of 0 falls back to the first item table id for the category. Any other
			// value is cast to int and used as the table id.
			int num = ((mRewardItemData.RewardId == 0L) ? GItemHelper.GetFirstItemTableIdByCategory(mRewardItemData.ItemCategory) : ((int)mRewardItemData.RewardId));
			Item_Data dataByID = M2TableDB.Item.GetDataByID(num);
			int count = mRewardItemData.RewardAmount;
			Slot.SetItemByItemTableData(dataByID, count);
		}
		else
		{
			base.gameObject.SetActive(false);
			// Clearing the stored reward stops a hidden entry from holding a reward left over from
			// an earlier index.
			mRewardItemData = null;
		}
	}

	public void OnPressRewardItem(GameObject obj, bool state)
	{
		if (mRewardItemData.ItemCategory == ItemCategory.NPCStorage)
		{
			NpcStorageData npcStorageData = Player.Instance.GetNpcStorageData(mRewardItemData.RewardId);
			M2.UI.OnPress(new M2ToolTip.NpcStorageToolTipData(obj, Player.Instance, npcStorageData, state));
			return;
		}
		if (mRewardItemData.ItemCategory == ItemCategory.EQUIPMENT)
		{
			long equipItemDBID = mRewardItemData.RewardId;
			EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(equipItemDBID);
			M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance, equipDataByEquipItemDbId, state));
			return;
		}
		// Uses the same id rule as UpdateWrapContent, so the tooltip describes the item the slot
		// shows.
		int num = ((mRewardItemData.RewardId == 0L) ? GItemHelper.GetFirstItemTableIdByCategory(mRewardItemData.ItemCategory) : ((int)mRewardItemData.RewardId));
		Item_Data dataByID = M2TableDB.Item.GetDataByID(num);
		int count = mRewardItemData.RewardAmount;
		M2.UI.OnPress(new M2ToolTip.ItemTableIdData(obj, Player.Instance, num, state, true, count, M2ToolTip.ToolTipType.ITEM_TABLEID));
	}
}
