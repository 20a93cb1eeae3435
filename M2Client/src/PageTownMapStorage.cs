/*
 * Shows the player's equip items split into a depot list and an inventory list, and lets the user
 * pick items on one side and ask the server to move them to the other. Awake registers the packet
 * handlers and button callbacks once, and InitData rebuilds both lists, the sort controls and the
 * counters whenever the page is enabled. Clicks on item slots fill CurrentSelectList, which only
 * ever holds items from one side at a time and sets which move button is enabled. A successful
 * move answer clears the selection and rebuilds the lists. Other item notifications only set
 * mDirty, and the rebuild waits until OnChangePage sees this page on top.
 */
using System;
using System.Collections.Generic;
using M2Client;
using M2Network;
using M2Share.Packet.CGPacket;
using UnityEngine;
using M2;

public class PageTownMapStorage : PageViewWithPageWindow
{
	/// <summary>
	/// Equip DB ids the user has selected. They all come from the side in mCurrentSelectInvenType,
	/// because picking an item from the other side clears the list first. The list is sent as
	/// ItemIdList in the move request.
	/// </summary>
	public List<M2Int64> CurrentSelectList = new List<M2Int64>();
	/// <summary>
	/// Side of the most recent selection. It starts at the enum's default value until the first
	/// depot or inventory item is clicked.
	/// </summary>
	private SytaVia.ItemInventoryType mCurrentSelectInvenType;
	/// <summary>
	/// Set by the notification and answer handlers, read by OnChangePage, and cleared at the start
	/// of InitData.
	/// </summary>
	private bool mDirty;
	public UIScrollView StorageScrollView;
	public UIRecyclingContent StorageRecyclingContent;
	public UILabel StorageCount;
	public UIEventListener StorageExtendListener;
	public UIContentSort StorageContentSort;
	public ContentDetailSortType[] StorageContentSortList;
	public UIEventListener ToStorage;
	/// <summary>
	/// Depot item ids, sorted by StorageContentSortList. Its Count is the used figure shown in
	/// StorageCount.
	/// </summary>
	public List<M2Int64> CurrentShowStorageList = new List<M2Int64>();
	public UIScrollView InventoryScrollView;
	public UIRecyclingContent InventoryRecyclingContent;
	public UILabel InventoryCount;
	public UIEventListener InventoryExtendListener;
	public UIContentSort InventoryContentSort;
	public ContentDetailSortType[] InventoryContentSortList;
	public UIEventListener ToInventory;
	/// <summary>
	/// Inventory item ids, sorted by InventoryContentSortList. Unlike the storage side,
	/// InventoryCount does not read this list's size.
	/// </summary>
	public List<M2Int64> CurrentShowInventoryList = new List<M2Int64>();

	/// <summary>
	///   <para>Page 의 종류 반환</para>
	/// </summary>
	/// <returns>
	///   <para>종류</para>
	/// </returns>
	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Storage;
	}

	/// <summary>
	///   <para>Page가 활성화 된 후에 발생하는 이벤트</para>
	/// </summary>
	/// <returns>
	///   <para>없음</para>
	/// </returns>
	public override void OnPostEnable()
	{
		this.InitData();
	}

	/// <summary>
	///   <para>Page를 Change 할때 Page에서 발생하는 이벤트</para>
	/// </summary>
	/// <param name="pageView">현재 가리키던 Page</param>
	/// <returns>
	///   <para>없음</para>
	/// </returns>
	public override void OnChangePage(UIPageKind pageView)
	{
		// Rebuilds only when storage is the current additive page and something changed since the
		// last InitData; otherwise the change stays pending.
		if (M2.UI.GetCurrentAdditivePageKind() == UIPageKind.Page_Storage && this.mDirty)
		{
			this.InitData();
		}
	}

	/// <summary>
	///   <para>닫기버튼에 해당되는 Callback</para>
	/// </summary>
	/// <returns>
	///   <para>없음</para>
	/// </returns>
	public override UIEventListener.VoidDelegate CloseCallback
	{
		get
		{
			return new UIEventListener.VoidDelegate(this.OnClickClose);
		}
	}

	/// <summary>
	///   <para>Page 정보의 제목</para>
	/// </summary>
	/// <returns>
	///   <para>제목명</para>
	/// </returns>
	public override string TitleLabelInfo
	{
		get
		{
			return M2Util.OutputString(M2StrID.TOWN_STORAGE, StringType.UI, true);
		}
	}

	private void Awake()
	{
		// A successful building refresh closes the page, and a successful extension refreshes the
		// counters. Equip sync, unequip-all, delete and sell only mark the page dirty.
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_RefreashBuildingDataAnsPacketId, new Action<SytaVia.PacketBase>(this.RefreashBuildingDataAnsPacketHandler));
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_ExtendInventoryAnsPacketId, new Action<SytaVia.PacketBase>(this.ExtendInventoryAnsPacketHandler));
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_SyncEquipItemNotifyPacketId, new Action<SytaVia.PacketBase>(this.SyncEquipItemNotifyPacketHandler));
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_UnequipItemAllAnsPacketId, new Action<SytaVia.PacketBase>(this.UnequipItemAllAnsPacketHandler));
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_DeleteItemNotifyPacketId, new Action<SytaVia.PacketBase>(this.DeleteItemNotifyPacketHandler));
		PacketHandler.SetPacketHandler(this, M2Share.Packet.CGPacket.CGPacketId.GC_SellItemListAnsPacketId, new Action<SytaVia.PacketBase>(this.SellItemListAnsPacketHandler));
		this.ToStorage.onClick = new UIEventListener.VoidDelegate(this.OnClickToStorage);
		this.StorageExtendListener.onClick = new UIEventListener.VoidDelegate(this.OnClickStorageExtend);
		this.ToInventory.onClick = new UIEventListener.VoidDelegate(this.OnClickToInventory);
		this.InventoryExtendListener.onClick = new UIEventListener.VoidDelegate(this.OnClickInventoryExtend);
		this.StorageRecyclingContent.SetCalculateBoundByGrid();
		this.InventoryRecyclingContent.SetCalculateBoundByGrid();
	}

	public void InitData()
	{
		this.mDirty = false;
		this.CurrentSelectList.Clear();
		// The selection was just emptied, so neither move has anything to send.
		GUIHelper.UpdateButtonEnable(this.ToStorage, false, true);
		GUIHelper.UpdateButtonEnable(this.ToInventory, false, true);
		this.CurrentShowStorageList.Clear();
		this.CurrentShowInventoryList.Clear();
		// Runs before the sort controls are re-initialised below, so it sorts with whatever sort
		// lists the fields hold at this moment.
		this.SetCurrentShowList();
		GameObjectExt.SafeSetActive(this.StorageContentSort, true);
		this.StorageContentSort.Initialze(CONTENT_SORT_TYPE.ITEM_INVENTORY, false, new Action<ContentDetailSortType[]>(this.RefreshStorageSortList), SORT_TYPE.DEFAULT);
		this.StorageContentSortList = GSortHelper.GetContentDetailSortTypeList(this.StorageContentSort.ContentSortType);
		GameObjectExt.SafeSetActive(this.InventoryContentSort, true);
		this.InventoryContentSort.Initialze(CONTENT_SORT_TYPE.ITEM_INVENTORY, false, new Action<ContentDetailSortType[]>(this.RefreshInventorySortList), SORT_TYPE.DEFAULT);
		this.InventoryContentSortList = GSortHelper.GetContentDetailSortTypeList(this.InventoryContentSort.ContentSortType);
		// Passing true calls SortAlphabetically on each recycling content instead of ResetChild.
		this.UpdateStorage(true);
		this.UpdateInventory(true);
	}

	private void SetCurrentShowList()
	{
		this.CurrentShowStorageList.Clear();
		this.CurrentShowInventoryList.Clear();
		Dictionary<M2Int64, EquipItem>.Enumerator enumerator = Player.Instance.Equips.GetEnumerator();
		while (enumerator.MoveNext())
		{
			EquipItem value = enumerator.Current.Value;
			// Preset equipment is left out of both lists, so it can never be selected or moved
			// from this page. Items in any other inventory type are skipped too.
			if (Player.Instance.IsPresetEquipmentPcClassData(value.EquipItemDbId))
			{
				continue;
			}
			if (value.InvenType == SytaVia.ItemInventoryType.Depot)
			{
				this.CurrentShowStorageList.Add(value.EquipItemDbId);
			}
			else if (value.InvenType == SytaVia.ItemInventoryType.Inventory)
			{
				this.CurrentShowInventoryList.Add(value.EquipItemDbId);
			}
		}
		// Both lists use the same comparison source and differ only in their sort type arrays.
		this.CurrentShowStorageList.Sort(Player.Instance.GetEquipItemComparison(0, 0L, this.StorageContentSortList));
		this.CurrentShowInventoryList.Sort(Player.Instance.GetEquipItemComparison(0, 0L, this.InventoryContentSortList));
	}

	private void OnClickClose(GameObject obj)
	{
		M2.UI.PopAdditivePage(UIPageKind.Page_Storage);
	}

	/// <summary>
	/// Toggles an item in the selection. Example: select depot item A and ToInventory turns on.
	/// Then click inventory item B: the side differs, so the list is cleared to [B] and ToStorage
	/// turns on instead. Clicking B again leaves the list empty, which disables both buttons.
	/// Removing an item while others remain leaves the buttons as they are.
	/// </summary>
	public void OnClickItemSlot(GameObject obj)
	{
		UISlot component = obj.GetComponent<UISlot>();
		long key = component.Key;
		EquipItem equipDataByEquipItemDbId = Player.Instance.GetEquipDataByEquipItemDbId(key);
		if (equipDataByEquipItemDbId == null)
		{
			// The slot key matches no equip item, so the click is ignored.
			return;
		}
		long num = equipDataByEquipItemDbId.EquipItemDbId;
		if (this.CurrentSelectList.Contains(num))
		{
			this.CurrentSelectList.Remove(num);
			if (this.CurrentSelectList.Count == 0)
			{
				GUIHelper.UpdateButtonEnable(this.ToStorage, false, true);
				GUIHelper.UpdateButtonEnable(this.ToInventory, false, true);
			}
		}
		else
		{
			SytaVia.ItemInventoryType invenType = equipDataByEquipItemDbId.InvenType;
			if (invenType != SytaVia.ItemInventoryType.Depot)
			{
				// An item that is in neither the depot nor the inventory is still added below, but
				// the list is not cleared and the buttons do not change.
				if (invenType == SytaVia.ItemInventoryType.Inventory)
				{
					if (this.mCurrentSelectInvenType != SytaVia.ItemInventoryType.Inventory)
					{
						this.CurrentSelectList.Clear();
					}
					this.mCurrentSelectInvenType = SytaVia.ItemInventoryType.Inventory;
					GUIHelper.UpdateButtonEnable(this.ToStorage, true, true);
					GUIHelper.UpdateButtonEnable(this.ToInventory, false, true);
				}
			}
			else
			{
				if (this.mCurrentSelectInvenType != SytaVia.ItemInventoryType.Depot)
				{
					this.CurrentSelectList.Clear();
				}
				this.mCurrentSelectInvenType = SytaVia.ItemInventoryType.Depot;
				GUIHelper.UpdateButtonEnable(this.ToStorage, false, true);
				GUIHelper.UpdateButtonEnable(this.ToInventory, true, true);
			}
			this.CurrentSelectList.Add(num);
		}
		// Both sides are refreshed with ResetChild, because a click can deselect items on the
		// opposite side.
		this.UpdateStorage(false);
		this.UpdateInventory(false);
	}

	public void OnPress(GameObject obj, bool state)
	{
		UISlot component = obj.GetComponent<UISlot>();
		long key = component.Key;
		// The equip data, which may be null, is passed together with the press state to
		// M2.UI.OnPress for the tooltip.
		M2.UI.OnPress(new M2ToolTip.EquipDbIdData(obj, Player.Instance, Player.Instance.GetEquipDataByEquipItemDbId(key), state));
	}

	private void UpdateStorage(bool resetPosition)
	{
		if (resetPosition)
		{
			this.StorageRecyclingContent.SortAlphabetically();
		}
		else
		{
			this.StorageRecyclingContent.ResetChild();
		}
		// Example: 12 depot items with a total size of 50 gives "12/50". The n0 format adds group
		// separators, as in "1,200/2,000".
		this.StorageCount.text = string.Format("{0:n0}/{1:n0}", this.CurrentShowStorageList.Count, Player.Instance.GetStorageTotalSize());
	}

	private void RefreshStorageSortList(ContentDetailSortType[] sortType)
	{
		this.StorageContentSortList = sortType;
		// Only re-sorts the current storage ids. The contents are not rebuilt from Player data.
		this.CurrentShowStorageList.Sort(Player.Instance.GetEquipItemComparison(0, 0L, this.StorageContentSortList));
		this.UpdateStorage(false);
	}

	private void OnClickToStorage(GameObject obj)
	{
		CGMoveToDepotReqPacket packet = new CGMoveToDepotReqPacket
		{
			Dest = SytaVia.ItemInventoryType.Depot,
			ItemIdList = this.CurrentSelectList.ConvertAll<long>((M2Int64 element) => element)
		};
		// The answer is routed to HandlePacket through this callback, not through the handlers
		// registered in Awake.
		GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
	}

	private void OnClickStorageExtend(GameObject obj)
	{
		// The result comes back through ExtendInventoryAnsPacketHandler, which refreshes the
		// counters on success.
		Player.Instance.CheckStorageCost(SytaVia.StorageType.Depot, false, false, null);
	}

	private void UpdateInventory(bool resetPosition)
	{
		if (resetPosition)
		{
			this.InventoryRecyclingContent.SortAlphabetically();
		}
		else
		{
			this.InventoryRecyclingContent.ResetChild();
		}
		// Both figures come from Player, unlike UpdateStorage, which counts the shown list.
		this.InventoryCount.text = string.Format("{0:n0}/{1:n0}", Player.Instance.GetUsingInventoryCount(), Player.Instance.GetInventoryTotalSize());
	}

	private void RefreshInventorySortList(ContentDetailSortType[] sortType)
	{
		this.InventoryContentSortList = sortType;
		this.CurrentShowInventoryList.Sort(Player.Instance.GetEquipItemComparison(0, 0L, this.InventoryContentSortList));
		this.UpdateInventory(false);
	}

	private void OnClickToInventory(GameObject obj)
	{
		CGMoveToDepotReqPacket packet = new CGMoveToDepotReqPacket
		{
			Dest = SytaVia.ItemInventoryType.Inventory,
			ItemIdList = this.CurrentSelectList.ConvertAll<long>((M2Int64 element) => element)
		};
		GGameServer.Instance.Send(packet, new Action<RecvedPacketMessage>(this.HandlePacket), null, null, -1, true);
	}

	private void OnClickInventoryExtend(GameObject obj)
	{
		Player.Instance.CheckStorageCost(SytaVia.StorageType.INVENTORY, false, false, null);
	}

	private void RefreashBuildingDataAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCRefreashBuildingDataAnsPacket gCRefreashBuildingDataAnsPacket = recvedPacket as GCRefreashBuildingDataAnsPacket;
		// On success the page closes itself; on any other error code nothing happens.
		if (gCRefreashBuildingDataAnsPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
		{
			M2.UI.PopAdditivePage(this.GetPageKind());
		}
	}

	private void ExtendInventoryAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCExtendInventoryAnsPacket gCExtendInventoryAnsPacket = recvedPacket as GCExtendInventoryAnsPacket;
		if (gCExtendInventoryAnsPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
		{
			SoundMgr.Instance.PlayUISoundEffect(GM2Enum.SE_UI_36_SOURCE_IN, 1f, 0f);
			// Only the counters and displayed children are refreshed. The id lists are not
			// rebuilt, because an extension changes sizes, not item locations.
			this.UpdateStorage(false);
			this.UpdateInventory(false);
		}
	}

	private void HandlePacket(RecvedPacketMessage recvedPacket)
	{
		GCRequestAnsPacket gCRequestAnsPacket = recvedPacket.RecvedPacket as GCRequestAnsPacket;
		// The answer bundles several result packets. Only move-to-depot results are handled, and
		// all others are ignored.
		for (int i = 0; i < gCRequestAnsPacket.ResultList.Count; i++)
		{
			SytaVia.PacketBase packetBase = gCRequestAnsPacket.ResultList[i];
			int packetId = packetBase.PacketId;
			if (packetId == (int)CGPacketId.GC_MoveToDepotAnsPacketId)
			{
				this.MoveToDepotAnsPacketHandler(packetBase);
			}
		}
	}

	private void MoveToDepotAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCMoveToDepotAnsPacket gCMoveToDepotAnsPacket = recvedPacket as GCMoveToDepotAnsPacket;
		if (gCMoveToDepotAnsPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
		{
			// On success the selection is dropped and both lists are rebuilt from
			// Player.Instance.Equips, so moved items appear on their new side. On failure the
			// selection and lists stay unchanged, so the user can retry.
			this.CurrentSelectList.Clear();
			GUIHelper.UpdateButtonEnable(this.ToStorage, false, true);
			GUIHelper.UpdateButtonEnable(this.ToInventory, false, true);
			this.SetCurrentShowList();
			this.UpdateStorage(false);
			this.UpdateInventory(false);
		}
	}

	private void SyncEquipItemNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		// No rebuild happens here; it is deferred to OnChangePage through mDirty.
		this.mDirty = true;
	}

	private void UnequipItemAllAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCUnequipItemAllAnsPacket gCUnequipItemAllAnsPacket = recvedPacket as GCUnequipItemAllAnsPacket;
		if (gCUnequipItemAllAnsPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
		{
			// A failed unequip-all leaves the page as it is.
			this.mDirty = true;
		}
	}

	private void DeleteItemNotifyPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		this.mDirty = true;
	}

	private void SellItemListAnsPacketHandler(SytaVia.PacketBase recvedPacket)
	{
		GCSellItemListAnsPacket gCSellItemListAnsPacket = recvedPacket as GCSellItemListAnsPacket;
		if (gCSellItemListAnsPacket.ErrorCode == SytaVia.ContentsErrorCode.SUCCESS)
		{
			// Only a successful sale marks the page dirty. Sold items stay listed until the next
			// InitData.
			this.mDirty = true;
		}
	}
}
