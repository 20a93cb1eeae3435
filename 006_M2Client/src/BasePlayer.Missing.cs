using SytaVia;
using M2Client;
using System;
using System.Collections.Generic;
using UnityEngine;
using M2;
using M2Share.Packet.CGPacket;
using NpcStorageData = M2Client.NpcStorageData;
using NpcClassData = M2Client.NpcClassData;
using NpcSoulStoneData = M2Client.NpcSoulStoneData;
using NpcIllustrateData = M2Client.NpcIllustrateData;

public partial class BasePlayer
{
	// Comparer and refresh callback cached by GetPvpNpcListSortCombatPower and CheckEpicHeroEvent.
	private static Comparison<M2Client.BaseClassData> asy;
	private static Action asz;

	#region NPC storage, inventory and soul stones

	public ListableDictionary<M2Int64, NpcStorageData> NpcStorageDic { get { return mPcData.NpcStorageDic; } }
	public ListableDictionary<M2Int, NpcSoulStoneData> NpcSoulStoneDic { get { return mPcData.NpcSoulStoneDic; } }

	public int GetNpcCount()
	{
		return mPcData.NpcDic.Count;
	}

	public int GetNpcStorageCount()
	{
		return mPcData.NpcStorageDic.Count;
	}

	public NpcStorageData GetNpcStorageData(long npcStorageDbId)
	{
		NpcStorageData data = null;
		mPcData.NpcStorageDic.TryGetValue(npcStorageDbId, out data);
		return data;
	}

	public bool HasNpcStorage(long npcStorageDbId)
	{
		return mPcData.NpcStorageDic.ContainsKey(npcStorageDbId);
	}

	public void InsertNpcStorage(long npcStorageDbId, int npcClassId)
	{
		mPcData.NpcStorageDic[npcStorageDbId] = new NpcStorageData(npcStorageDbId, npcClassId);
		AddNpcStorageClassCount(npcClassId, npcStorageDbId);
	}

	public void DeleteNpcStorage(long npcStorageDbId)
	{
		NpcStorageData data = GetNpcStorageData(npcStorageDbId);
		if (data == null)
			return;

		List<long> dbIdList;
		if (mPcData.NpcStorageClassCountDic.TryGetValue(data.ClassId, out dbIdList))
		{
			dbIdList.Remove(npcStorageDbId);
			if (dbIdList.Count == 0)
				mPcData.NpcStorageClassCountDic.Remove(data.ClassId);
		}
		mPcData.NpcStorageDic.Remove(npcStorageDbId);
	}

	private void AddNpcStorageClassCount(int npcClassId, long npcStorageDbId)
	{
		List<long> dbIdList;
		if (!mPcData.NpcStorageClassCountDic.TryGetValue(npcClassId, out dbIdList))
		{
			dbIdList = new List<long>();
			mPcData.NpcStorageClassCountDic[npcClassId] = dbIdList;
		}
		if (!dbIdList.Contains(npcStorageDbId))
			dbIdList.Add(npcStorageDbId);
	}

	/// <summary>
	/// Storage db ids of the class; an empty list when none is stored.
	/// </summary>
	public List<long> GetNpcStorageClassDbIdList(int npcClassId)
	{
		List<long> dbIdList;
		if (mPcData.NpcStorageClassCountDic.TryGetValue(npcClassId, out dbIdList))
			return dbIdList;
		return new List<long>();
	}

	public int GetNpcStorageClassCount(int npcClassId)
	{
		return GetNpcStorageClassDbIdList(npcClassId).Count;
	}

	public bool IsNpcStorageClassCount(int npcClassId)
	{
		return GetNpcStorageClassCount(npcClassId) > 0;
	}

	public void UpdateNpcStorageClassLock(int npcClassId, bool isLock)
	{
		List<long> dbIdList = GetNpcStorageClassDbIdList(npcClassId);
		for (int i = 0; i < dbIdList.Count; i++)
		{
			NpcStorageData data = GetNpcStorageData(dbIdList[i]);
			if (data != null)
				data.IsLock = isLock;
		}
		SaveNpcStorageLocks();
	}

	public int GetNpcStorageDefaultSize()
	{
		return M2SharedConfig.Instance.NPC_STORAGE_DEFAULT;
	}

	public int GetNpcStorageTotalSize()
	{
		return GetNpcStorageDefaultSize() + (int)((short)mPcData.NpcStorageExtendSize);
	}

	public bool IsNpcStorageFull()
	{
		return GetNpcStorageCount() >= GetNpcStorageTotalSize();
	}

	public int GetNextNpcStorageExtendSize(int current = 0, bool plusCurrent = true)
	{
		if (current == 0)
			current = (int)((short)mPcData.NpcStorageExtendSize);
		return GetNextExtendSize("NPC_STORAGE", current, plusCurrent);
	}

	public bool IsCanExtendNpcStorage()
	{
		return GetNextExtendSize("NPC_STORAGE", (int)((short)mPcData.NpcStorageExtendSize), true) != 0;
	}

	public int MaxNpcStorageExtendSize()
	{
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY("NPC_STORAGE");
		return (int)list[list.Count - 1].ADD_SLOT;
	}

	public int GetNpcInventoryDefaultCount()
	{
		return M2SharedConfig.Instance.NPC_INVENTORY_DEFAULT;
	}

	public int GetNpcInventoryTotalSize()
	{
		return GetNpcInventoryDefaultCount() + (int)((short)mPcData.NpcInventoryExtendSize);
	}

	public bool IsNpcInventoryFull()
	{
		return GetNpcCount() >= GetNpcInventoryTotalSize();
	}

	public int GetNextNpcInventoryExtendSize(int current = 0, bool plusCurrent = true)
	{
		if (current == 0)
			current = (int)((short)mPcData.NpcInventoryExtendSize);
		return GetNextExtendSize("NPC_INVENTORY", current, plusCurrent);
	}

	public bool IsCanExtendNpcInventory()
	{
		return GetNextExtendSize("NPC_INVENTORY", (int)((short)mPcData.NpcInventoryExtendSize), true) != 0;
	}

	public int MaxNpcInventoryExtendSize()
	{
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY("NPC_INVENTORY");
		return (int)list[list.Count - 1].ADD_SLOT;
	}

	// The Storage_Cost step after (plusCurrent) or before current, 0 when there is none; as
	// GetNextStorageExtendSize.
	private int GetNextExtendSize(string category, int current, bool plusCurrent)
	{
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY(category);
		if (plusCurrent)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if ((int)list[i].ADD_SLOT > current)
					return (int)list[i].ADD_SLOT;
			}
		}
		else
		{
			for (int j = list.Count - 1; 0 <= j; j--)
			{
				if ((int)list[j].ADD_SLOT < current)
					return (int)list[j].ADD_SLOT;
			}
		}
		return 0;
	}

	public NpcSoulStoneData GetNpcSoulStoneData(int itemTableId)
	{
		NpcSoulStoneData data = null;
		mPcData.NpcSoulStoneDic.TryGetValue(itemTableId, out data);
		return data;
	}

	public bool HasNpcSoulStone(int itemTableId)
	{
		return mPcData.NpcSoulStoneDic.ContainsKey(itemTableId);
	}

	public int GetNpcSoulStoneCount(int itemTableId)
	{
		NpcSoulStoneData data = GetNpcSoulStoneData(itemTableId);
		return data == null ? 0 : data.Amount;
	}

	/// <summary>
	/// An amount of 0 or less drops the stone. A stone first gained outside the initial load is
	/// marked new.
	/// </summary>
	public void SetNpcSoulStoneAmount(int itemTableId, int amount, bool initialize)
	{
		if (amount <= 0)
		{
			mPcData.NpcSoulStoneDic.Remove(itemTableId);
			RemoveNewNpcSoulStone(itemTableId);
			return;
		}

		NpcSoulStoneData data = GetNpcSoulStoneData(itemTableId);
		if (data != null)
		{
			data.Amount = amount;
			return;
		}

		mPcData.NpcSoulStoneDic[itemTableId] = new NpcSoulStoneData(itemTableId, amount);
		if (!initialize)
			AddNewNpcSoulStone(itemTableId);
	}

	/// <summary>
	/// Enough stones are held for one summon (the cube's USE_COUNT).
	/// </summary>
	public bool IsNpcSoulStoneSummon(int itemTableId)
	{
		NpcSoulStoneData data = GetNpcSoulStoneData(itemTableId);
		if (data == null || data.CubeTableData == null)
			return false;
		return data.Amount >= (int)data.CubeTableData.USE_COUNT;
	}

	public NpcIllustrateData GetNpcIllustrateData(int npcTableId)
	{
		NpcIllustrateData data = null;
		mPcData.NpcIllustrateDic.TryGetValue(npcTableId, out data);
		return data;
	}

	// The collection book holds every NPC class registered in the album, not gained yet.
	private void InitIllustrateData()
	{
		mPcData.NpcIllustrateDic.Clear();
		List<NPC_Class_Data> list = M2TableDB.NPC_Class.SelectByREGISTER_ALBUM("TRUE");
		for (int i = 0; i < list.Count; i++)
		{
			mPcData.NpcIllustrateDic[list[i].ID] = new NpcIllustrateData(list[i].ID);
		}
	}

	public void UpdateNpcCombatPower()
	{
		var enumerator = mPcData.NpcDic.GetEnumerator();
		while (enumerator.MoveNext())
		{
			enumerator.Current.Value.UpdateSkill();
			enumerator.Current.Value.UpdateCombatPower(false, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
		}
	}

	#endregion

	#region Expire lists

	public void AddItemExpireList(IExpireData data)
	{
		ItemExpireList.Add(data);
	}

	public void AddTownExpireList(IExpireData data)
	{
		TownExpireList.Add(data);
	}

	public int GetItemExpireCount()
	{
		return ItemExpireList.Count;
	}

	public int GetTownExpireCount()
	{
		return TownExpireList.Count;
	}

	public bool HasExpiredItem()
	{
		return ItemExpireList.Count > 0;
	}

	public bool HasExpiredTown()
	{
		return TownExpireList.Count > 0;
	}

	public void ClearItemExpireList()
	{
		ItemExpireList.Clear();
	}

	public void ClearTownExpireList()
	{
		TownExpireList.Clear();
	}

	// The list page clears the list when it closes.
	public void ItemExpireListAction()
	{
		ShowExpireList(ItemExpireList);
	}

	public void TownExpireListAction()
	{
		ShowExpireList(TownExpireList);
	}

	private void ShowExpireList(List<IExpireData> list)
	{
		if (list.Count <= 0)
			return;
		M2.UI.PushAdditivePage(UIPageKind.Page_ExpireItemList, new PageExpireItemList.PageData(new List<IExpireData>(list)));
	}

	#endregion

	#region Whisper chat read time

	private void SetLastWhisperChatTime(long pcDbId, DateTime time)
	{
		mLastWhisperChatDic[pcDbId] = time;
		SaveLastWhisperChatTime();
	}

	private void RemoveLastWisperChatTime(long pcDbId)
	{
		if (mLastWhisperChatDic.Remove(pcDbId))
			SaveLastWhisperChatTime();
	}

	// The time of the conversation's last message; MinValue when it has none.
	private DateTime GetLastWhisperMessageTime(long pcDbId)
	{
		ChatWhisperData data = GetChatWhisperData(pcDbId);
		if (data == null || data.MessageList == null || data.MessageList.Count == 0)
			return DateTime.MinValue;
		return data.MessageList[data.MessageList.Count - 1].MessageTime;
	}

	/// <summary>
	/// The conversation has a message newer than the time it was last read or written to.
	/// </summary>
	public bool CheckNewWhisperChatTime(long pcDbId)
	{
		DateTime lastMessageTime = GetLastWhisperMessageTime(pcDbId);
		if (lastMessageTime == DateTime.MinValue)
			return false;
		DateTime lastReadTime;
		if (!mLastWhisperChatDic.TryGetValue(pcDbId, out lastReadTime))
			return true;
		return lastMessageTime > lastReadTime;
	}

	public void CheckAndSaveNewWhisperChatTime(long pcDbId)
	{
		if (CheckNewWhisperChatTime(pcDbId))
			SetLastWhisperChatTime(pcDbId, GetLastWhisperMessageTime(pcDbId));
	}

	#endregion

	#region Rank rob, break in

	public void SetRankRobListKeepTime(DateTime time)
	{
		mPcData.RankRobListKeepTime = time;
	}

	public void SetRankRobEnterEnableTime(DateTime time)
	{
		mPcData.RankRobEnterEnableTime = time;
	}

	public void SetRankRobTargetRank(int rank)
	{
		mPcData.RankRobTargetRank = rank;
	}

	public bool IsRankRobEnterEnable()
	{
		return mPcData.RankRobEnterEnableTime <= TimeUtil.GetCurrentDateTime();
	}

	/// <summary>
	/// Closed during the settlement hour, from 23:00 server local time (the schedule PageRank
	/// shows for rank rob).
	/// </summary>
	public bool IsRankRobEnable()
	{
		return TimeUtil.GetCurrentServerLocalDateTime().Hour != 23;
	}

	public void SetBreakInDefeatNotify(bool notify)
	{
		mNewBreakInDefeatNotify = notify;
	}

	#endregion

	#region Building produce time, reset times, event keys

	public DateTime GetBuildingProduceTime(BuildingCategory category)
	{
		DateTime time;
		if (mPcData.BuildingProduceTimeDic.TryGetValue(category, out time))
			return time;
		return DateTime.MinValue;
	}

	public void SetBuildingProduceTime(BuildingCategory category, DateTime time)
	{
		mPcData.BuildingProduceTimeDic[category] = time;
	}

	public void SetBuildingProduceTime(Dictionary<BuildingCategory, DateTime> map)
	{
		if (map == null)
			return;
		foreach (var element in map)
			SetBuildingProduceTime(element.Key, element.Value);
	}

	public DateTime GetResetTimeCount(ResetTimeCountType type)
	{
		DateTime time;
		if (mPcData.ResetTimeCountTypeDic.TryGetValue(type, out time))
			return time;
		return DateTime.MinValue;
	}

	public void SetResetTimeCountType(Dictionary<ResetTimeCountType, DateTime> map)
	{
		mPcData.ResetTimeCountTypeDic.Clear();
		if (map == null)
			return;
		foreach (var element in map)
			mPcData.ResetTimeCountTypeDic[element.Key] = element.Value;
	}

	public void UpdateResetTimeCountType(ResetTimeCountType type, DateTime nextResetTime)
	{
		mPcData.ResetTimeCountTypeDic[type] = nextResetTime;
	}

	public short GetEventKeyResetAmount(int itemTableId)
	{
		M2Short amount;
		if (mPcData.DungeonResetKeyDic.TryGetValue(itemTableId, out amount))
			return amount;
		return 0;
	}

	public void SetEventKeyResetAmount(int itemTableId, short amount)
	{
		mPcData.DungeonResetKeyDic[itemTableId] = amount;
	}

	public void UpdateEventKeyResetAmount(List<KeyValuePair<int, short>> resetList)
	{
		if (resetList == null)
			return;
		for (int i = 0; i < resetList.Count; i++)
			SetEventKeyResetAmount(resetList[i].Key, resetList[i].Value);
	}

	/// <summary>
	/// At least needCount of the event key item is held; otherwise, with showDialog, tells the
	/// player that it is short.
	/// </summary>
	public bool CheckEventKey(string itemTableName, bool showDialog = true, int needCount = 1)
	{
		if (GetEventKeyCurrentCount(itemTableName) >= needCount)
			return true;

		if (showDialog)
		{
			Item_Data itemData = M2TableDB.Item.GetDataByNAME(itemTableName);
			string assetname = M2Util.OutputString(itemData.STRING, StringType.NORMAL);
			string text = StringExt.ReplaceJosa(M2Util.OutputStringFormat(M2StrID.MESSAGE_NOT_ENOUGH_GOODS, assetname));
			var dialogData = new SystemDialogData(text, DialogButtonType.ONE_BUTTON);
			dialogData.SetMultiShow(true);
			NotifyMgr.Instance.AddNotifyData(dialogData);
		}
		return false;
	}

	#endregion
}
