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
	private static Comparison<M2Client.BaseClassData> pvpNpcCombatPowerComparison;
	private static Action epicHeroEventUpdated;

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

	/// <summary>
	/// The time is saved to disk at once, as SetLastTownBattleHistoryTime.
	/// </summary>
	public void SetLastBreakInHistoryTime(DateTime time)
	{
		LastTownBattleBreakInHistoryTime = time;
		SaveLastTownBattleHistoryTime(TownBattleRevengeType.BREAK_IN);
	}

	/// <summary>
	/// As IsShowTownBattleHistory, for the break-in list: a defeat notice, or a lost break in issued
	/// after the history was last viewed.
	/// </summary>
	public bool IsShowBreakInHistory()
	{
		if (mNewBreakInDefeatNotify)
			return true;

		DateTime now = TimeUtil.GetCurrentDateTime();
		for (int i = 0; i < BreakInRevengeList.Count; i++)
		{
			if (BreakInRevengeList[i].IsWin == false
				&& now - BreakInRevengeList[i].IssueTime > TimeSpan.Zero
				&& BreakInRevengeList[i].IssueTime - LastTownBattleBreakInHistoryTime > TimeSpan.Zero)
			{
				return true;
			}
		}
		return false;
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
	/// At least needCount of the event key item is held (none is asked for where no item is named,
	/// as a stage without an entry cost names none); otherwise, with showDialog, tells the player
	/// that it is short.
	/// </summary>
	public bool CheckEventKey(string itemTableName, bool showDialog = true, int needCount = 1)
	{
		if (StringExt.IsNullOrEmtpyOrZero(itemTableName) || GetEventKeyCurrentCount(itemTableName) >= needCount)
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

	#region Bingo event

	private int mBingoEventId;

	// The event whose board is held; 0 before the first request.
	public int BingoEventId { get { return mBingoEventId; } }

	public ICBingoEventInfo BingoEventInfo
	{
		get
		{
			ICBingoEventInfo info = null;
			if (mBingoEventId != 0)
				TableDataMgr.Instance.BingoEventTable.TryGetValue(mBingoEventId, out info);
			return info;
		}
	}

	// The board is square: 25 cells make a 5 x 5 board.
	public int BingoMatrixLength { get { return (int)Math.Round(Math.Sqrt(BingoDataList.Count)); } }

	/// <summary>
	/// The event of the bingo table running now; 0 when none is.
	/// </summary>
	public int GetActiveBingoEventId()
	{
		DateTime now = TimeUtil.GetCurrentDateTime();
		foreach (var element in TableDataMgr.Instance.BingoEventTable)
		{
			if (element.Value.StartTime <= now && now < element.Value.EndTime)
				return element.Key;
		}
		return 0;
	}

	public void UpdateBingoEventId()
	{
		mBingoEventId = GetActiveBingoEventId();
	}

	public void ForceUpdateBingoEventId(int eventId)
	{
		mBingoEventId = eventId;
	}

	// An event runs and no board has been asked for yet.
	public bool NeedRequestBingoEventData()
	{
		return mBingoEventId == 0 && GetActiveBingoEventId() != 0;
	}

	// The board held belongs to an event that another running event has replaced.
	public bool NeedRefreshBingoEventData()
	{
		int activeId = GetActiveBingoEventId();
		return mBingoEventId != 0 && activeId != 0 && activeId != mBingoEventId;
	}

	public void ClearBingoEventCacheData()
	{
		BingoDataList.Clear();
		CompleteBingoLineSet.Clear();
		BingoLineRewardCompleteSet.Clear();
		BingoAccumulateRewardCompleteSet.Clear();
	}

	public void SetBingoDataList(List<BingoData> list)
	{
		BingoDataList.Clear();
		if (list != null)
			BingoDataList.AddRange(list);
	}

	public void SetBingoLineCompleteList(HashSet<BingoLineType> lineSet)
	{
		CompleteBingoLineSet.Clear();
		if (lineSet != null)
			CompleteBingoLineSet.UnionWith(lineSet);
	}

	public void MarkBingoMatrixData(int value)
	{
		BingoData data = BingoDataList.Find(obj => obj.Value == value);
		if (data != null)
			data.Check = true;
	}

	public bool IsCompleteAllBingoMark()
	{
		if (BingoDataList.Count == 0)
			return false;
		return BingoDataList.TrueForAll(obj => obj.Check);
	}

	// The settlement takes TicketCount random tickets once the board is full.
	public bool CanCalculateBingoReward()
	{
		ICBingoEventInfo info = BingoEventInfo;
		if (info == null || !IsCompleteAllBingoMark())
			return false;
		return IsEnoughAsset(ItemCategory.BINGO_RANDOM, info.TicketCount);
	}

	/// <summary>
	/// Lines through the cell of the value, by its place on the board (index / length is the row,
	/// index % length the column). ROWn and COLUMNn count from 1; the top-left to bottom-right
	/// diagonal is DIAGONAL_RIGHT (drawn from its bottom-right end) and the other one DIAGONAL1.
	/// </summary>
	public List<BingoLineType> GetValueContainBingoLineType(int value)
	{
		List<BingoLineType> lines = new List<BingoLineType>();
		int index = BingoDataList.FindIndex(obj => obj.Value == value);
		int length = BingoMatrixLength;
		if (index < 0 || length <= 0)
			return lines;

		int row = index / length;
		int column = index % length;
		lines.Add((BingoLineType)(1 << row));
		lines.Add((BingoLineType)(1 << (6 + column)));
		if (row == column)
			lines.Add(BingoLineType.DIAGONAL_RIGHT);
		if (row + column == length - 1)
			lines.Add(BingoLineType.DIAGONAL1);
		return lines;
	}

	public List<BingoLineType> GetValueContainCompleteBingoLineType(int value)
	{
		List<BingoLineType> lines = GetValueContainBingoLineType(value);
		lines.RemoveAll(obj => !CompleteBingoLineSet.Contains(obj));
		return lines;
	}

	public bool IsInBingoCompleteLine(int value)
	{
		return GetValueContainCompleteBingoLineType(value).Count > 0;
	}

	/// <summary>
	/// The accumulate rewards of the event, by their key (the number of bingo lines) ascending.
	/// </summary>
	public List<BingoRewardInfo> GetSortedBingoRewardItem()
	{
		ICBingoEventInfo info = BingoEventInfo;
		if (info == null || info.BingoRewardItem == null)
			return new List<BingoRewardInfo>();
		List<BingoRewardInfo> list = new List<BingoRewardInfo>(info.BingoRewardItem);
		list.Sort((x, y) => int.Parse(x.Key).CompareTo(int.Parse(y.Key)));
		return list;
	}

	// Enough lines are complete for the count, and its reward is not received yet.
	public bool CanReciveBingoAccumulateReward(int accumulateCount)
	{
		return CompleteBingoLineSet.Count >= accumulateCount && !BingoAccumulateRewardCompleteSet.Contains(accumulateCount);
	}

	public bool HasAvailableAccumulateReward()
	{
		List<BingoRewardInfo> list = GetSortedBingoRewardItem();
		for (int i = 0; i < list.Count; i++)
		{
			if (CanReciveBingoAccumulateReward(int.Parse(list[i].Key)))
				return true;
		}
		return false;
	}

	#endregion

	#region NPC growth

	/// <summary>
	/// The list holds a hero of the NPC's break-limit group (the NPC itself included); an NPC
	/// without a group matches none.
	/// </summary>
	public bool IsEqualNpcGroupByNpcList(long npcDbId, List<long> npcDbIdList)
	{
		string groupName = GClassHelper.GetNpcBreakGroupName(npcDbId);
		if (StringExt.IsNullOrEmtpyOrZero(groupName) || npcDbIdList == null)
			return false;

		for (int i = 0; i < npcDbIdList.Count; i++)
		{
			if (npcDbIdList[i] <= 0)
				continue;
			if (GClassHelper.GetNpcBreakGroupName(npcDbIdList[i]) == groupName)
				return true;
		}
		return false;
	}

	/// <summary>
	/// A hero that can be sold or retired: not locked, and for the roster not in the deck, the
	/// town defence, a dispatch, the guild share or a pvp defence.
	/// </summary>
	public bool IsUsableNpc(NpcClassBaseData data)
	{
		if (data == null || data.IsLock)
			return false;
		if (data.ClassEnum != BaseClassEnum.NPC)
			return true;

		long dbId = data.DbId;
		if (GetNpcDbIdDeckList().Contains(dbId) || TownBattleDefenseDeck.Contains(dbId))
			return false;
		if (IsDispatchingNpc(dbId) || GetMyGuildShareNpcDbId() == dbId)
			return false;
		if (GPvpBattleHelper.IsPvpBattleNpcList(dbId))
			return false;
		return true;
	}

	protected void UpdateAllMaxLevelOfGradeUpNpc()
	{
		List<NpcClassData> list = mPcData.NpcDic.List;
		for (int i = 0; i < list.Count; i++)
		{
			UpdateMaxLevelOfGradeNpc(list[i].DbId);
		}
	}

	/// <summary>
	/// As UpdateMaxLevelOfGradePcClassByClassId: an NPC stays in the map while it is owned, below
	/// MAX_CLASS_GRADE and at the level cap of its grade with a full exp bar; the value is the
	/// count of grade up stones it needs.
	/// </summary>
	public void UpdateMaxLevelOfGradeNpc(long npcDbId, bool updateIndicator = false)
	{
		NpcClassData npcData = GetNpcClassData(npcDbId);
		if (npcData == null || (int)npcData.Grade >= (int)M2SharedConfig.Instance.MAX_CLASS_GRADE || !GClassHelper.IsMaxLevelNpcClass(npcData))
		{
			mMaxLevelOfGradeNpcDic.Remove(npcDbId);
			return;
		}

		if (mMaxLevelOfGradeNpcDic.ContainsKey(npcDbId))
			return;

		NPC_Class_Data classTableData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
		NPC_Grade_Up_Data gradeUpTableData = M2TableDB.NPC_Grade_Up.GetDataByCLASS_TYPE(classTableData.CLASS_TYPE);
		mMaxLevelOfGradeNpcDic.Add(npcDbId, gradeUpTableData.GRADE_UP_STONE_COUNT_G[(int)npcData.Grade - 1]);

		if (updateIndicator && GameManager.Instance != null)
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	/// <summary>
	/// The NPC can take its grade up now: at the level cap of its grade, below MAX_CLASS_GRADE, with
	/// the grade up stones held. isFirstGradeUpOnly asks only for NPCs still at their base grade.
	/// </summary>
	public bool IsGradeUpNpc(long npcDbId, bool isFirstGradeUpOnly = false)
	{
		NpcClassData npcData = GetNpcClassData(npcDbId);
		if (npcData == null)
			return false;
		if (isFirstGradeUpOnly && npcData.Grade != npcData.BaseGrade)
			return false;
		if (!GClassHelper.UseClassGradeUp(npcDbId, BaseClassEnum.NPC))
			return false;

		NPC_Class_Data classTableData = M2TableDB.NPC_Class.GetDataByID(npcData.ClassId);
		NPC_Grade_Up_Data gradeUpTableData = M2TableDB.NPC_Grade_Up.GetDataByCLASS_TYPE(classTableData.CLASS_TYPE);
		int index = (int)npcData.Grade - 1;
		Item_Data stoneData = M2TableDB.Item.GetDataByNAME(gradeUpTableData.GRADE_UP_STONE_G[index]);
		return GetAsset(stoneData.ID) >= gradeUpTableData.GRADE_UP_STONE_COUNT_G[index];
	}

	public bool HasCanGradeUpNpc()
	{
		List<NpcClassData> list = mPcData.NpcDic.List;
		for (int i = 0; i < list.Count; i++)
		{
			if (IsGradeUpNpc(list[i].DbId))
				return true;
		}
		return false;
	}

	public void UpdateNpcClassSkill(long npcDbId, int skillId, int skillLevel)
	{
		NpcClassData npcData = GetNpcClassData(npcDbId);
		if (npcData == null)
		{
			Debug.LogErrorFormat("Not exist Npc : {0}", npcDbId);
			return;
		}
		npcData.UpdateSkillData(skillId, skillLevel);
		npcData.UpdateSkill();
		npcData.UpdateCombatPower(true, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
	}

	/// <summary>
	/// Adds new skills at level 1 and swaps the replaced ones, as UpdatePcClassSkillListByDbId.
	/// </summary>
	public void UpdateNpcClassSkillList(long npcDbId, List<int> addedSkillList, List<KeyValuePair<int, int>> replacedSkillList)
	{
		NpcClassData npcData = GetNpcClassData(npcDbId);
		if (npcData == null)
		{
			Debug.LogErrorFormat("Not exist Npc : {0}", npcDbId);
			return;
		}
		if (addedSkillList != null)
		{
			for (int i = 0; i < addedSkillList.Count; ++i)
				npcData.UpdateSkillData(addedSkillList[i], 1);
		}
		if (replacedSkillList != null)
		{
			for (int i = 0; i < replacedSkillList.Count; ++i)
				npcData.ReplaceSkillData(replacedSkillList[i].Key, replacedSkillList[i].Value);
		}
		npcData.UpdateSkill();
		npcData.UpdateCombatPower(M2UIDefine.IsShowSkillCombatPowerSystemMessage(), PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
	}

	#endregion

	#region Achievements

	/// <summary>
	/// One Achievement_Group row per group the server sends, matched by its ACHIEVE_GROUP name and
	/// kept under that name.
	/// </summary>
	public void SetAchievementGroupDataInfo(List<AchievementGroupData> groupList)
	{
		mPcData.AchievementGroupDic.Clear();
		if (groupList == null)
			return;

		for (int i = 0; i < groupList.Count; i++)
		{
			List<Achievement_Group_Data> rows = M2TableDB.Achievement_Group.SelectByACHIEVE_GROUP(groupList[i].Group.ToString());
			if (rows.Count == 0)
				continue;
			AchievementGroupInfo info = new AchievementGroupInfo();
			info.SetAchievementGroupInfo(groupList[i].Group, rows[0]);
			mPcData.AchievementGroupDic[info.GroupName] = info;
		}
	}

	public void SetAchievementDataInfo(List<AchievementData> dataList)
	{
		mPcData.AchievementDic.Clear();
		if (dataList == null)
			return;
		for (int i = 0; i < dataList.Count; i++)
			UpdateAchievementDataInfo(dataList[i]);
	}

	/// <summary>
	/// As QuestData: Id is the Achievement row, Step the Quest row of the current step (the steps
	/// are the Quest names in STEP_; int.MaxValue - 1 once every step is done), Value1 the goal,
	/// Value2 the count, Value3 the best value and Achievement whether the step is done. The entry
	/// is kept under the step quest's SUB_TYPE, the group name.
	/// </summary>
	public void UpdateAchievementDataInfo(AchievementData data)
	{
		Achievement_Data tableData = M2TableDB.Achievement.GetDataByID(data.Id);
		if (tableData == null)
			return;

		int allStepCount = 0;
		int stepIndex = -1;
		for (int i = 0; i < tableData.STEP_.Length; i++)
		{
			if (StringExt.IsNullOrEmtpyOrZero(tableData.STEP_[i]))
				continue;
			allStepCount++;
			Quest_Data stepQuest = M2TableDB.Quest.GetDataByNAME(tableData.STEP_[i]);
			if (stepQuest != null && (int)stepQuest.ID == data.Step)
				stepIndex = i;
		}
		if (allStepCount == 0)
			return;

		AchievementDataInfo info = new AchievementDataInfo();
		info.AchievementTableId = data.Id;
		info.AllStepCount = allStepCount;
		info.IsAllComplete = data.Step == int.MaxValue - 1;
		if (info.IsAllComplete)
			stepIndex = allStepCount - 1;
		if (stepIndex < 0)
			return;

		Quest_Data questData = M2TableDB.Quest.GetDataByNAME(tableData.STEP_[stepIndex]);
		info.CurrentAchieveQuestTableId = questData.ID;
		info.CurrentStepCount = stepIndex + 1;
		info.IsCurrentAchievementClear = data.Achievement;
		info.EndAchievementValue = data.Value1;
		info.CurrentAchievementValue = data.Value2;
		info.EtcEndAchievementValue = data.Value3;
		info.Index = questData.INDEX;
		info.Group = questData.SUB_TYPE;
		info.SetCurrentStepPercent();
		info.SetCompleteCount();

		List<AchievementDataInfo> list;
		if (!mPcData.AchievementDic.TryGetValue(info.Group, out list))
		{
			list = new List<AchievementDataInfo>();
			mPcData.AchievementDic[info.Group] = list;
		}
		int index = list.FindIndex(obj => obj.AchievementTableId == info.AchievementTableId);
		if (index >= 0)
			list[index] = info;
		else
			list.Add(info);
	}

	public AchievementDataInfo GetAchievementDataInfo(int achievementTableId)
	{
		foreach (var element in mPcData.AchievementDic)
		{
			AchievementDataInfo info = element.Value.Find(obj => obj.AchievementTableId == achievementTableId);
			if (info != null)
				return info;
		}
		return null;
	}

	// The group's achievements; null when the server sent none.
	public List<AchievementDataInfo> GetAchievementDataList(QuestSubType group)
	{
		List<AchievementDataInfo> list;
		mPcData.AchievementDic.TryGetValue(group.ToString(), out list);
		return list;
	}

	// The shortcut shows when an unfinished achievement of the group has a current step quest
	// with a quick shortcut (the button runs GQuestHelper.QuestShortcut on that quest).
	public bool UseAchievementShortCut(string group)
	{
		List<AchievementDataInfo> list;
		if (string.IsNullOrEmpty(group) || !mPcData.AchievementDic.TryGetValue(group, out list))
			return false;
		return list.Exists(obj => !obj.IsAllComplete && GQuestHelper.UseQuickShortcut((int)obj.CurrentAchieveQuestTableId));
	}

	public AchievementGroupInfo GetAchievementGroupData(string groupName)
	{
		AchievementGroupInfo info;
		mPcData.AchievementGroupDic.TryGetValue(groupName, out info);
		return info;
	}

	// The groups of the achievement type (Achievement_Group TYPE), by Index.
	public List<AchievementGroupInfo> GetAchievementGroupList(string achieveQuestType)
	{
		List<AchievementGroupInfo> list = mPcData.AchievementGroupDic.List.FindAll(obj => obj.AchievementQuestType == achieveQuestType);
		list.Sort(AchvlistCompareTo);
		return list;
	}

	// The first group of the achievement type; null when it has none.
	public AchievementGroupInfo GetAchievementGroup(string achieveQuestType)
	{
		List<AchievementGroupInfo> list = GetAchievementGroupList(achieveQuestType);
		return list.Count > 0 ? list[0] : null;
	}

	// A step is done and its reward not taken yet.
	public bool HasCompleteAchievement(List<AchievementDataInfo> list)
	{
		return list != null && list.Exists(obj => obj.IsFinishCurrentStep());
	}

	public bool HasCompleteAchievement(QuestType achieveQuestType)
	{
		List<AchievementGroupInfo> groupList = GetAchievementGroupList(achieveQuestType.ToString());
		for (int i = 0; i < groupList.Count; i++)
		{
			if (HasCompleteAchievement(GetAchievementDataList(groupList[i].AchievementGroup)))
				return true;
		}
		return false;
	}

	public bool HasCompleteAchievement()
	{
		foreach (var element in mPcData.AchievementDic)
		{
			if (HasCompleteAchievement(element.Value))
				return true;
		}
		return false;
	}

	// Done steps whose reward is not taken, for the completion page.
	public List<QuestType, int> GetClearAchievementList()
	{
		List<QuestType, int> result = new List<QuestType, int>();
		foreach (var element in mPcData.AchievementDic)
		{
			for (int i = 0; i < element.Value.Count; i++)
			{
				if (element.Value[i].IsFinishCurrentStep())
					result.Add(QuestType.ACHIEVEMENT, element.Value[i].AchievementTableId);
			}
		}
		return result;
	}

	/// <summary>
	/// The achievement shown in the mini quest list: of the groups marked MINI_QUEST, by group
	/// Index, the first not finished entry by its Index; null when there is none.
	/// </summary>
	public AchievementDataInfo GetMiniQuestAchievementDataInfo()
	{
		List<AchievementGroupInfo> groupList = mPcData.AchievementGroupDic.List.FindAll(obj => obj.ShowMiniQuestUI);
		groupList.Sort(AchvlistCompareTo);
		for (int i = 0; i < groupList.Count; i++)
		{
			List<AchievementDataInfo> list = GetAchievementDataList(groupList[i].AchievementGroup);
			if (list == null)
				continue;
			AchievementDataInfo found = null;
			for (int j = 0; j < list.Count; j++)
			{
				if (!list[j].IsAllComplete && (found == null || list[j].Index < found.Index))
					found = list[j];
			}
			if (found != null)
				return found;
		}
		return null;
	}

	public bool HasProgressMiniQuestAchievement()
	{
		return GetMiniQuestAchievementDataInfo() != null;
	}

	public bool HasCompleteMiniQuestAchievement()
	{
		AchievementDataInfo info = GetMiniQuestAchievementDataInfo();
		return info != null && info.IsFinishCurrentStep();
	}

	#endregion

	#region NPC compose

	private const int NPC_COMPOSE_COUNT = 3;	// 합성에 올리는 동료 수 (UIClassCompose)

	// As the compose target and feed rules of GM2DefineValue: an owned hero, not shared with the
	// guild nor dispatched, below MAX_CLASS_GRADE and at its level cap.
	private bool IsComposableNpc(NpcClassData npcData)
	{
		if (npcData == null)
			return false;
		if (GetMyGuildShareNpcDbId() == npcData.DbId || IsDispatchingNpc(npcData.DbId))
			return false;
		if ((int)npcData.Grade >= (int)M2SharedConfig.Instance.MAX_CLASS_GRADE)
			return false;
		return GClassHelper.IsMaxLevelNpcClass(npcData);
	}

	/// <summary>
	/// The hero can be composed now: three composable heroes of its grade (itself included) and
	/// the compose material and fee for that grade are held.
	/// </summary>
	public bool IsComposeNpc(long npcDbId)
	{
		NpcClassData npcData = GetNpcClassData(npcDbId);
		if (!IsComposableNpc(npcData))
			return false;

		if (GetAsset(ItemCategory.NPC_COMPOSE_MATERIAL) < GClassHelper.GetNpcComposeRequireItemCost(npcData))
			return false;
		if (!IsEnoughAsset(ItemCategory.NPC_COMPOSE_FEE, GClassHelper.GetNpcComposeRubitCost(npcData)))
			return false;

		int count = 0;
		List<NpcClassData> list = mPcData.NpcDic.List;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].Grade == npcData.Grade && IsComposableNpc(list[i]))
				count++;
		}
		return count >= NPC_COMPOSE_COUNT;
	}

	public bool IsComposeNpc()
	{
		List<NpcClassData> list = mPcData.NpcDic.List;
		for (int i = 0; i < list.Count; i++)
		{
			if (IsComposeNpc(list[i].DbId))
				return true;
		}
		return false;
	}

	#endregion

	#region NPC break limit

	/// <summary>
	/// As the equipment rule (GItemHelper.IsEquipItemBreakLimitFeedEnable): another hero of the
	/// target's BREAK_LIMIT_GROUP, or a UNIVERSAL / UNIVERSAL_ALL one (the universal feeds that
	/// UIClassBreakLimit lists); a target in group NONE takes none.
	/// </summary>
	public bool IsBreakLimitFeedNpc(M2Client.BaseClassData compareClass, M2Client.BaseClassData classData)
	{
		if (compareClass == null || classData == null)
			return false;
		if (classData.DbId == compareClass.DbId && classData.ClassEnum == compareClass.ClassEnum)
			return false;

		string targetGroup = M2TableDB.NPC_Class.GetDataByID(compareClass.ClassId).BREAK_LIMIT_GROUP;
		if (StringExt.IsNullOrEmtpyOrZero(targetGroup) || targetGroup == "NONE")
			return false;

		string feedGroup = M2TableDB.NPC_Class.GetDataByID(classData.ClassId).BREAK_LIMIT_GROUP;
		return feedGroup == targetGroup || feedGroup == "UNIVERSAL" || feedGroup == "UNIVERSAL_ALL";
	}

	/// <summary>
	/// The hero can take a break limit now: below MAX_BREAK_LIMIT_COUNT of its grade, with one
	/// feed that UIClassBreakLimit lists (an exp feed of the roster, or an exp or universal feed of
	/// the storage) and the gold for it.
	/// </summary>
	public bool IsBreakLimitNpc(long npcDbId)
	{
		NpcClassData npcData = GetNpcClassData(npcDbId);
		if (npcData == null)
			return false;
		NPC_Grade_Current_Data gradeData = M2TableDB.NPC_Grade_Current.GetDataByGRADE((int)npcData.Grade);
		if (gradeData == null || npcData.GetBreakLimitLevel() >= (int)gradeData.MAX_BREAK_LIMIT_COUNT)
			return false;

		int cost = M2TableDB.NPC_Grade_Base.GetDataByGRADE((int)npcData.BaseGrade).BREAK_LIMIT_COST;
		if (cost != 0)
			cost = GetOperationEventCalculatedValue(OperationEventType.NPC_BREAK_LIMIT_COST_DISCOUNT, cost);
		if (!IsEnoughAsset(ItemCategory.ASSET_GOLD, cost))
			return false;

		List<NpcClassData> npcList = mPcData.NpcDic.List;
		for (int i = 0; i < npcList.Count; i++)
		{
			NPC_Class_Data tableData = M2TableDB.NPC_Class.GetDataByID(npcList[i].ClassId);
			if (StringExt.ToBool(tableData.FEED_FOR_EXP) && IsBreakLimitFeedNpc(npcData, npcList[i]))
				return true;
		}

		List<NpcStorageData> storageList = mPcData.NpcStorageDic.List;
		for (int i = 0; i < storageList.Count; i++)
		{
			NPC_Class_Data tableData = M2TableDB.NPC_Class.GetDataByID(storageList[i].ClassId);
			bool listed = StringExt.ToBool(tableData.FEED_FOR_EXP) || tableData.BREAK_LIMIT_GROUP == "UNIVERSAL" || tableData.BREAK_LIMIT_GROUP == "UNIVERSAL_ALL";
			if (listed && IsBreakLimitFeedNpc(npcData, storageList[i]))
				return true;
		}
		return false;
	}

	#endregion

	#region Shop reward reason

	// The statistics reason of a shop purchase, by the shop the goods belong to; None otherwise.
	private AssetUpdateReason GetShopRewardReasonByShop(SaleDataBase data)
	{
		switch (data.ShopType)
		{
			case ShopType.CashShop: return AssetUpdateReason.Shop_Cash;
			case ShopType.CoinShop: return AssetUpdateReason.Shop_Coin;
			case ShopType.RandomShop: return AssetUpdateReason.Shop_Random;
			case ShopType.PackageShop:
			case ShopType.CoinPackageShop:
			case ShopType.EVENT_PACKAGE: return AssetUpdateReason.Shop_Package;
			case ShopType.Event7Shop: return AssetUpdateReason.Shop_Event7Days;
			case ShopType.VIP: return AssetUpdateReason.Shop_VIP;
		}
		return AssetUpdateReason.None;
	}

	#endregion
}
