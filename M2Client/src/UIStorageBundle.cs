/*
 * Fills one row of a recycled storage or inventory grid with equipment items. The row's slots are
 * pooled when Slots is first read and are returned to the pool on disable. IsExistenceContent
 * gives the total cell count for the current Type. UpdateWrapContent shows cell index + i in slot
 * i and takes item ids from the page view's shown lists. Cells beyond those lists but within the
 * count appear as empty slots.
 */
using System;
using SytaVia;
using M2Client;
using UnityEngine;
using EquipItem = M2Client.EquipItem;

public class UIStorageBundle : UIRecyclingUpdater<PageTownMapStorage>, IUseUIPool
{
	private UISlot[] mSlots;

	public StorageType Type;

	public UISlot[] Slots
	{
		get
		{
			// After OnDisable has freed the pool, the next read creates the slots again.
			if (UIPoolExt.IsEmpty(mSlots))
			{
				SetPool();
			}
			return mSlots;
		}
	}

	public void SetPool()
	{
		int num = Content.ItemSize;
		int itemCountPerLine = Content.ItemCountPerLine;
		int maxItemCountPerColumn = 1;
		UIMgr.Instance.SetPools(ref mSlots, this, base.transform, itemCountPerLine, SetSlotsPostProcess);
		// One row of ItemCountPerLine slots, with ItemSize passed for both dimensions.
		GUIHelper.SetPositionSlot(num, num, itemCountPerLine, maxItemCountPerColumn, mSlots, false);
	}

	private void SetSlotsPostProcess(UISlot slot, int index)
	{
		slot.SafeGetComponent<UIDragScrollView>();
	}

	public void FreePool()
	{
		UIMgr.FreePools(ref mSlots);
	}

	private void OnDisable()
	{
		FreePool();
	}

	public override bool IsExistenceContent(int index)
	{
		int num = 0;
		switch (Type)
		{
		case StorageType.STORAGE:
			num = Player.Instance.GetStorageTotalSize();
			break;
		case StorageType.INVENTORY:
		{
			// Inventory cells are the shown items plus free capacity, and free capacity is never
			// below zero: a total of 100, 80 used and 30 shown give 50 cells.
			int num2 = Math.Max(0, Player.Instance.GetInventoryTotalSize() - Player.Instance.GetUsingInventoryCount());
			num = mPageView.CurrentShowInventoryList.Count + num2;
			break;
		}
		}
		// Any other Type leaves the count at 0, so no cell exists.
		if (index < 0 || index >= num)
		{
			return false;
		}
		return true;
	}

	public override void UpdateWrapContent(int index)
	{
		if (IsExistenceContent(index))
		{
			base.gameObject.SetActive(value: true);
			for (int i = 0; i < Slots.Length; i++)
			{
				int num = index + i;
				// The row's cells run on from index, so only slots after the last cell are hidden.
				if (!IsExistenceContent(num))
				{
					Slots[i].gameObject.SetActive(value: false);
					continue;
				}
				Slots[i].gameObject.SetActive(value: true);
				long num2 = 0L;
				switch (Type)
				{
				case StorageType.STORAGE:
				{
					if (num < mPageView.CurrentShowStorageList.Count)
					{
						num2 = mPageView.CurrentShowStorageList[num];
						EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(num2);
						Slots[i].SetItemByEquipDbData(equipDataByEquipItemDbId);
						Slots[i].SetProtect(equipDataByEquipItemDbId.Lock);
						Slots[i].Key = num2;
						// When a selected item is shown, its new-item mark is also removed.
						bool flag = mPageView.CurrentSelectList.Contains(equipDataByEquipItemDbId.EquipItemDbId);
						Slots[i].SetSelect(flag);
						if (flag)
						{
							IndicatorMgr.Instance.RemoveItemInventory_EquipItem_New(equipDataByEquipItemDbId.EquipItemDbId);
						}
						Slots[i].Listener.onClick = mPageView.OnClickItemSlot;
						Slots[i].Listener.onPress = mPageView.OnPress;
					}
					else
					{
						// This cell lies within capacity but holds no item. It is cleared, shown
						// as unselected and given no handlers, so clicks on it do nothing.
						Slots[i].ResetSlot();
						Slots[i].SetSelect(false);
						Slots[i].Listener.onClick = null;
						Slots[i].Listener.onPress = null;
					}
					break;
				}
				case StorageType.INVENTORY:
				{
					if (num < mPageView.CurrentShowInventoryList.Count)
					{
						num2 = mPageView.CurrentShowInventoryList[num];
						// Same binding as storage, but the item ids come from the inventory list.
						EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(num2);
						Slots[i].SetItemByEquipDbData(equipDataByEquipItemDbId);
						Slots[i].SetProtect(equipDataByEquipItemDbId.Lock);
						Slots[i].Key = num2;
						bool flag = mPageView.CurrentSelectList.Contains(equipDataByEquipItemDbId.EquipItemDbId);
						Slots[i].SetSelect(flag);
						if (flag)
						{
							IndicatorMgr.Instance.RemoveItemInventory_EquipItem_New(equipDataByEquipItemDbId.EquipItemDbId);
						}
						Slots[i].Listener.onClick = mPageView.OnClickItemSlot;
						Slots[i].Listener.onPress = mPageView.OnPress;
					}
					else
					{
						Slots[i].ResetSlot();
						Slots[i].SetSelect(false);
						Slots[i].Listener.onClick = null;
						Slots[i].Listener.onPress = null;
					}
					break;
				}
				}
			}
		}
		else
		{
			base.gameObject.SetActive(value: false);
		}
	}
}
