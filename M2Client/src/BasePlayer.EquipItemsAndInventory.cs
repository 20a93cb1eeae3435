/*
 * Keeps the client's copy of a player's equipment items, along with inventory and storage
 * capacity. Server item records arrive through SetItemList (bulk) and SyncEquipItemData (single
 * update) and are wrapped as EquipItem objects in mEquips, keyed by item db id. SyncEquipData
 * copies each item's owner and slot into ten-slot id arrays per owner: mPcClassEquips for classes
 * and mNpcEquips for shared NPCs. The slot getters read these arrays. The counters
 * mStorageItemCount and mInvenItemCount track bank and bag items for the fullness checks, while
 * capacity comes from pc data plus the Storage_Cost and Building_Function tables. Lock flags and
 * the show-equip flag persist in per-user binary files; locks must be loaded after mEquips is
 * filled, because SetItemLocks only marks items it finds.
 */
using System;
using System.Collections.Generic;
using SytaVia;
using M2Client;
using M2Share.Packet;
using UnityEngine;
using EquipItem = M2Client.EquipItem;
using M2;
using PcClassData = M2Client.PcClassData;
using NpcClassData = M2Client.NpcClassData;
using BaseClassData = M2Client.BaseClassData;
using GuildShareNpcData = M2Client.GuildShareNpcData;


public partial class BasePlayer
{
	/// <summary>
	/// Looks up the shared NPC entry by its owner's db id and returns that owner's name, or null
	/// when there is no entry.
	/// </summary>
	public string GetGuildShareNpcOwnerPcName(long ownerPcDbId)
	{
		GuildShareNpcData guildShareNpcData = this.GetGuildShareNpcData(ownerPcDbId);
		if (guildShareNpcData != null)
		{
			return guildShareNpcData.OwnerName;
		}
		return null;
	}

	/// <summary>
	/// Unlike the owner-name getter, every missing step (no entry, no NpcData, or no NPC_Class row)
	/// yields an empty string rather than null.
	/// </summary>
	public string GetGuildShareNpcBreakGroupName(long ownerPcDbId)
	{
		GuildShareNpcData guildShareNpcData = this.GetGuildShareNpcData(ownerPcDbId);
		if (guildShareNpcData == null)
		{
			return string.Empty;
		}
		if (guildShareNpcData.NpcData == null)
		{
			return string.Empty;
		}
		NPC_Class_Data dataByID = M2TableDB.NPC_Class.GetDataByID(guildShareNpcData.NpcData.ClassId);
		if (dataByID == null)
		{
			return string.Empty;
		}
		return dataByID.BREAK_LIMIT_GROUP;
	}

	/// <summary>
	/// Sums one effect over all guild skills. Index i of GuildSkillLv is treated as guild skill
	/// table id i+1, so the list must be ordered by table id starting at 1. Skills at level 0 add
	/// nothing, and an effect listed twice in one skill adds twice. Example: two leveled skills
	/// whose matching entries convert to 5 and 3 give 8.
	/// </summary>
	public float GetGuildSkillValue(string effect, string effectObject)
	{
		float num = 0f;
		for (int i = 0; i < this.GuildSkillLv.Count; i++)
		{
			Guild_Skill_Data dataByID = M2TableDB.Guild_Skill.GetDataByID(i + 1);
			Skill_Data dataByNAME = M2TableDB.Skill.GetDataByNAME(dataByID.SKILL);
			// Built before the level check; its level decides the amount returned by
			// GetEffectAmount.
			SkillPowerUpData powerUpData = new SkillPowerUpData(dataByNAME.SKILL_LEVEL_UP_TYPE, this.GuildSkillLv[i], SkillDataCategory.GUILD_SKILL);
			if (this.GuildSkillLv[i] > 0)
			{
				for (int j = 0; j < dataByNAME.EFFECT.Length; j++)
				{
					// EFFECT and EFFECT_OBJECT are parallel arrays indexed by j, and both must
					// match for an entry to count.
					if (dataByNAME.EFFECT[j] == effect && dataByNAME.EFFECT_OBJECT[j] == effectObject)
					{
						// The raw amount is converted by the formula type of that same effect
						// index before it is added.
						num += GSkillHelper.GetSkillValueConvert(dataByNAME.GetEffectAmount(j, powerUpData), dataByNAME.GetEffectFormulaType(j));
					}
				}
			}
		}
		return num;
	}

	public bool GetShowEquipItem()
	{
		return this.mShowEquipItem;
	}

	/// <summary>
	/// Every call writes the flag to disk straight away.
	/// </summary>
	public void SetShowEquipItem(bool isShow)
	{
		this.mShowEquipItem = isShow;
		this.SaveShowEquipItem();
	}

	/// <summary>
	/// A missing file means false. A failed read is swallowed and leaves mShowEquipItem at whatever
	/// value it held before.
	/// </summary>
	public void LoadShowEquipItem()
	{
		string saveUserFilePath = this.GetSaveUserFilePath("ShowEquipItem", null);
		if (!System.IO.File.Exists(saveUserFilePath))
		{
			this.mShowEquipItem = false;
		}
		else
		{
			using (System.IO.FileStream fileStream = new System.IO.FileStream(saveUserFilePath, System.IO.FileMode.Open))
			{
				try
				{
					System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fileStream);
					this.mShowEquipItem = binaryReader.ReadBoolean();
				}
				catch (Exception)
				{
				}
				finally
				{
					fileStream.Close();
				}
			}
		}
	}

	/// <summary>
	/// FileMode.Create truncates any existing file, which then holds the single boolean written by
	/// BinaryWriter. IO errors inside the try are swallowed.
	/// </summary>
	private void SaveShowEquipItem()
	{
		string saveUserFilePath = this.GetSaveUserFilePath("ShowEquipItem", null);
		using (System.IO.FileStream fileStream = new System.IO.FileStream(saveUserFilePath, System.IO.FileMode.Create))
		{
			try
			{
				System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream);
				binaryWriter.Write(this.mShowEquipItem);
				binaryWriter.Flush();
				fileStream.Flush();
			}
			catch (Exception)
			{
			}
			finally
			{
				fileStream.Close();
			}
		}
	}

	/// <summary>
	/// Reads a file laid out as an Int32 count followed by that many Int64 item ids. A missing file
	/// returns without touching any lock state.
	/// </summary>
	public void LoadItemLocks()
	{
		string saveUserFilePath = this.GetSaveUserFilePath("ItemLocks", null);
		if (!System.IO.File.Exists(saveUserFilePath))
		{
			return;
		}
		List<long> list = new List<long>();
		using (System.IO.FileStream fileStream = new System.IO.FileStream(saveUserFilePath, System.IO.FileMode.Open))
		{
			try
			{
				System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fileStream);
				int count = binaryReader.ReadInt32();
				List<long> readList = new List<long>();
				for (int i = 0; i < count; i++)
				{
					readList.Add(binaryReader.ReadInt64());
				}
				// Ids are collected into readList and assigned only after every read succeeds, so
				// a truncated or corrupt file yields an empty list instead of a partial one.
				list = readList;
			}
			catch (Exception)
			{
			}
			finally
			{
				fileStream.Close();
			}
		}
		// SetItemLocks only sets locks and never clears them, so items already locked stay locked
		// whatever the file holds.
		this.SetItemLocks(list);
	}

	/// <summary>
	/// Rewrites the whole lock file from the current Lock flags in mEquips, in the layout
	/// LoadItemLocks expects. SetItemAutoLock calls it whenever it locks an item.
	/// </summary>
	public void SaveItemLocks()
	{
		List<long> itemLockList = this.GetItemLockList();
		string saveUserFilePath = this.GetSaveUserFilePath("ItemLocks", null);
		using (System.IO.FileStream fileStream = new System.IO.FileStream(saveUserFilePath, System.IO.FileMode.Create))
		{
			try
			{
				System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream);
				binaryWriter.Write(itemLockList.Count);
				for (int i = 0; i < itemLockList.Count; i++)
				{
					binaryWriter.Write(itemLockList[i]);
				}
				binaryWriter.Flush();
				fileStream.Flush();
			}
			catch (Exception)
			{
			}
			finally
			{
				fileStream.Close();
			}
		}
	}

	/// <summary>
	/// Returns the live dictionary, so callers that change it change this player's item cache
	/// directly.
	/// </summary>
	public Dictionary<M2Int64, EquipItem> Equips
	{
		get
		{
			return this.mEquips;
		}
	}

	public Dictionary<ToogleState, List<bool>> ToogleStateList
	{
		get
		{
			return this.mToogleStateList;
		}
	}

	public Dictionary<CONTENT_SORT_TYPE, SORT_TYPE> SortStateList
	{
		get
		{
			return this.mSortStateList;
		}
	}

	/// <summary>
	/// Resolves the slot for the deck's main class, taken from mPcData.
	/// </summary>
	public EquipItem GetCurrentPcClassEquipData(ClassEquipSlot slot)
	{
		return this.GetPcClassEquipDataByClassId(this.mPcData.GetDeckMainPcClassID(), slot);
	}

	public EquipItem GetPcClassEquipDataByDbId(long dbId, ClassEquipSlot slot)
	{
		return this.GetPcClassEquipDataByClassId(this.ConvertPcClassDbIdToClassId(dbId), slot);
	}

	/// <summary>
	/// The class id is mapped to a class db id; 0 means the class is unknown and gives null. The
	/// slot is range-checked against the owner's array, and the stored item id is resolved through
	/// mEquips.
	/// </summary>
	public EquipItem GetPcClassEquipDataByClassId(int classId, ClassEquipSlot slot)
	{
		long num = (long)this.ConvertPcClassIdToClassDbId(classId);
		if (num == 0L)
		{
			return null;
		}
		if (this.mPcClassEquips.ContainsKey(num))
		{
			int num2 = (int)slot;
			if (num2 < 0 || num2 >= this.mPcClassEquips[num].Length)
			{
				return null;
			}
			long equipDbId = this.mPcClassEquips[num][num2];
			return this.GetEquipDataByEquipItemDbId(equipDbId);
		}
		return null;
	}

	public EquipItem[] GetPcClassEquipDatas(int classId)
	{
		// Always returns ten entries. An unknown class or a class with no stored slots gives all
		// nulls. The loop indexes 0..9 directly, which relies on SyncEquipData always creating
		// arrays of length 10.
		EquipItem[] array = new EquipItem[10];
		long num = (long)this.ConvertPcClassIdToClassDbId(classId);
		if (num == 0L)
		{
			return array;
		}
		if (this.mPcClassEquips.ContainsKey(num))
		{
			for (int i = 0; i < 10; i++)
			{
				array[i] = this.GetEquipDataByEquipItemDbId(this.mPcClassEquips[num][i]);
			}
			return array;
		}
		return array;
	}

	/// <summary>
	/// Same lookup as GetPcClassEquipDataByClassId but returns the raw item db id, with 0 for an
	/// unknown class, an unknown slot or an empty slot.
	/// </summary>
	public long GetPcClassEquipDbId(int classId, ClassEquipSlot slot)
	{
		long num = (long)this.ConvertPcClassIdToClassDbId(classId);
		if (num == 0L)
		{
			return 0L;
		}
		if (this.mPcClassEquips.ContainsKey(num))
		{
			int num2 = (int)slot;
			if (num2 < 0 || num2 >= this.mPcClassEquips[num].Length)
			{
				return 0L;
			}
			return this.mPcClassEquips[num][num2];
		}
		return 0L;
	}

	/// <summary>
	/// When the class is found, the cached array itself is returned, so writes into it (as
	/// UnequipItemAll does) change the stored slots. Unknown classes get a fresh zeroed array, and
	/// writes to it are lost.
	/// </summary>
	public M2Int64[] GetPcClassEquipDbIds(int classId)
	{
		long key = (long)this.ConvertPcClassIdToClassDbId(classId);
		if (key == 0L)
		{
			return new M2Int64[10];
		}
		if (!this.mPcClassEquips.ContainsKey(key))
		{
			return new M2Int64[10];
		}
		return this.mPcClassEquips[key];
	}

	/// <summary>
	/// Overload keyed directly by class db id with no conversion. An int argument selects the
	/// class-id overload and a long selects this one.
	/// </summary>
	public M2Int64[] GetPcClassEquipDbIds(long pcDbId)
	{
		if (!this.mPcClassEquips.ContainsKey(pcDbId))
		{
			return new M2Int64[10];
		}
		return this.mPcClassEquips[pcDbId];
	}

	/// <summary>
	/// An unknown class id counts as not empty (false). A known class with no stored slots counts
	/// as empty. Unlike the getters, the slot index is not range-checked here.
	/// </summary>
	public bool IsEmptyPcClassSlot(int classId, ClassEquipSlot slot)
	{
		long key = (long)this.ConvertPcClassIdToClassDbId(classId);
		if (key == 0L)
		{
			return false;
		}
		if (this.mPcClassEquips.ContainsKey(key))
		{
			return this.mPcClassEquips[key][(int)slot] == 0L;
		}
		return true;
	}

	/// <summary>
	/// NPC counterpart of GetPcClassEquipDataByClassId, keyed by the NPC's db id with no id
	/// conversion.
	/// </summary>
	public EquipItem GetNpcEquipData(long npcDbId, ClassEquipSlot slot)
	{
		if (this.mNpcEquips.ContainsKey(npcDbId))
		{
			int num = (int)slot;
			if (num < 0 || num >= this.mNpcEquips[npcDbId].Length)
			{
				return null;
			}
			long equipDbId = this.mNpcEquips[npcDbId][num];
			return this.GetEquipDataByEquipItemDbId(equipDbId);
		}
		return null;
	}

	/// <summary>
	/// Always returns ten entries, all null for an NPC with no stored slots.
	/// </summary>
	public EquipItem[] GetNpcEquipDatas(long npcDbId)
	{
		EquipItem[] array = new EquipItem[10];
		if (this.mNpcEquips.ContainsKey(npcDbId))
		{
			for (int i = 0; i < 10; i++)
			{
				array[i] = this.GetEquipDataByEquipItemDbId(this.mNpcEquips[npcDbId][i]);
			}
			return array;
		}
		return array;
	}

	public long GetNpcEquipDbId(long npcDbId, ClassEquipSlot slot)
	{
		if (this.mNpcEquips.ContainsKey(npcDbId))
		{
			int num = (int)slot;
			if (num < 0 || num >= this.mNpcEquips[npcDbId].Length)
			{
				return 0L;
			}
			return this.mNpcEquips[npcDbId][num];
		}
		return 0L;
	}

	/// <summary>
	/// Returns the cached array for a known NPC, so writes into it change the stored slots.
	/// </summary>
	public M2Int64[] GetNpcEquipDbIds(long npcDbId)
	{
		if (!this.mNpcEquips.ContainsKey(npcDbId))
		{
			return new M2Int64[10];
		}
		return this.mNpcEquips[npcDbId];
	}

	/// <summary>
	/// Only the first STORAGE row of Building_Function is used, and its USE_TYPE picks the capacity
	/// source. BUILDING takes VALUE_[0] from the first owned building that has the storage
	/// function, and OUTPOST takes VALUE_[0] from the table row. Both add the extend size. Example:
	/// BUILDING with VALUE_[0] 50 and extend 20 gives 70. Any other type gives 0, ignoring the
	/// extend size.
	/// </summary>
	public int GetStorageTotalSize()
	{
		List<Building_Function_Data> list = M2TableDB.Building_Function.SelectByFUNCTION(BuildingFunctionKind.STORAGE.ToString());
		BuildingFunction_StorageType buildingFunction_StorageType = M2EnumHelper.ToEnumFast<BuildingFunction_StorageType>(list[0].USE_TYPE, BuildingFunction_StorageType.NONE);
		if (buildingFunction_StorageType == BuildingFunction_StorageType.BUILDING)
		{
			bool flag = false;
			BuildingData buildingData = null;
			List<BuildingData> buildingList = this.GetBuildingList();
			for (int i = 0; i < buildingList.Count; i++)
			{
				if (GBuildingHelper.HasBuildingFunction(buildingList[i], BuildingFunctionKind.STORAGE))
				{
					buildingData = buildingList[i];
					flag = true;
					break;
				}
			}
			if (!flag || buildingData == null)
			{
				// With no storage building, only the purchased extension counts.
				return (int)((short)this.mPcData.StorageExtendSize);
			}
			Building_Function_Data functionTableData = buildingData.GetFunctionTableData(BuildingFunctionKind.STORAGE);
			return (int)functionTableData.VALUE_[0] + (int)((short)this.mPcData.StorageExtendSize);
		}
		else
		{
			if (buildingFunction_StorageType != BuildingFunction_StorageType.OUTPOST)
			{
				return 0;
			}
			return (int)list[0].VALUE_[0] + (int)((short)this.mPcData.StorageExtendSize);
		}
	}

	public int GetStorageExtendSize()
	{
		return (int)((short)this.mPcData.StorageExtendSize);
	}

	/// <summary>
	/// Treats the STORAGE rows of Storage_Cost as ascending ADD_SLOT tiers. The forward scan
	/// returns the first tier above current, and the backward scan returns the last tier below it.
	/// Example: tiers 10, 20, 30 with current 20 give 30 forward and 10 backward. No such tier
	/// gives 0. Passing 0 substitutes the actual extend size, so 0 itself cannot be queried.
	/// </summary>
	public int GetNextStorageExtendSize(int current = 0, bool plusCurrent = true)
	{
		if (current == 0)
		{
			current = (int)((short)this.mPcData.StorageExtendSize);
		}
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY("STORAGE");
		if (plusCurrent)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if ((int)list[i].ADD_SLOT > current)
				{
					return (int)list[i].ADD_SLOT;
				}
			}
		}
		else
		{
			for (int j = list.Count - 1; 0 <= j; j--)
			{
				if ((int)list[j].ADD_SLOT < current)
				{
					return (int)list[j].ADD_SLOT;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// True while some STORAGE tier lies above the current extend size.
	/// </summary>
	public bool IsCanExtendStorage()
	{
		int num = (int)((short)this.mPcData.StorageExtendSize);
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY("STORAGE");
		for (int i = 0; i < list.Count; i++)
		{
			if ((int)list[i].ADD_SLOT > num)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The last STORAGE row is taken as the maximum, so the table must hold at least one row in
	/// ascending order.
	/// </summary>
	public int MaxStorageExtendSize()
	{
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY("STORAGE");
		return (int)list[list.Count - 1].ADD_SLOT;
	}

	/// <summary>
	/// Full once the counted bank items reach the capacity worked out by GetStorageTotalSize.
	/// </summary>
	public bool IsStorageFull()
	{
		return this.mStorageItemCount >= this.GetStorageTotalSize();
	}

	/// <summary>
	/// Base bag size plus purchased extension, each read from pc data through a short cast.
	/// </summary>
	public int GetInventoryTotalSize()
	{
		return (int)((short)this.mPcData.InventoryMaxCount) + (int)((short)this.mPcData.InventoryExtendSize);
	}

	public int GetUsingInventoryCount()
	{
		return this.mInvenItemCount;
	}

	public int GetInventoryExtendSize()
	{
		return (int)((short)this.mPcData.InventoryExtendSize);
	}

	/// <summary>
	/// Same tier search as GetNextStorageExtendSize, using the INVENTORY rows and the inventory
	/// extend size.
	/// </summary>
	public int GetNextInventoryExtendSize(int current = 0, bool plusCurrent = true)
	{
		if (current == 0)
		{
			current = (int)((short)this.mPcData.InventoryExtendSize);
		}
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY("INVENTORY");
		if (plusCurrent)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if ((int)list[i].ADD_SLOT > current)
				{
					return (int)list[i].ADD_SLOT;
				}
			}
		}
		else
		{
			for (int j = list.Count - 1; 0 <= j; j--)
			{
				if ((int)list[j].ADD_SLOT < current)
				{
					return (int)list[j].ADD_SLOT;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// True while some INVENTORY tier lies above the current inventory extension.
	/// </summary>
	public bool IsCanExtendInventory()
	{
		int num = (int)((short)this.mPcData.InventoryExtendSize);
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY("INVENTORY");
		for (int i = 0; i < list.Count; i++)
		{
			if ((int)list[i].ADD_SLOT > num)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The last INVENTORY row is taken as the maximum; the table must hold at least one row.
	/// </summary>
	public int MaxInventoryExtendSize()
	{
		List<Storage_Cost_Data> list = M2TableDB.Storage_Cost.SelectByCATEGORY("INVENTORY");
		return (int)list[list.Count - 1].ADD_SLOT;
	}

	public bool IsInventoryFull()
	{
		return this.GetUsingInventoryCount() >= this.GetInventoryTotalSize();
	}

	/// <summary>
	/// Goes negative if the counted bag items ever exceed the total size.
	/// </summary>
	public int GetInventoryEmptyCount()
	{
		return this.GetInventoryTotalSize() - this.GetUsingInventoryCount();
	}

	/// <summary>
	/// Bulk load. Counters are incremented for every bank or bag record, including duplicates and
	/// records with a db id of 0 or less, and they are never reset here, so repeated calls add on
	/// top of each other. Only new positive ids are stored and mapped to slots. A duplicate keeps
	/// the first copy and logs its id as an error.
	/// </summary>
	public void SetItemList(List<SytaVia.EquipItem> items)
	{
		if (items == null)
		{
			return;
		}
		int count = items.Count;
		for (int i = 0; i < count; i++)
		{
			bool flag = false;
			EquipItem equipItem = new EquipItem(items[i]);
			ItemInventoryType invenType = equipItem.InvenType;
			if (invenType == ItemInventoryType.BANK)
			{
				this.mStorageItemCount++;
			}
			else if (invenType == ItemInventoryType.BAG)
			{
				this.mInvenItemCount++;
			}
			if (equipItem.EquipItemDbId > 0L)
			{
				if (this.mEquips.ContainsKey(equipItem.EquipItemDbId))
				{
					flag = true;
				}
				else
				{
					this.mEquips.Add(equipItem.EquipItemDbId, equipItem);
					this.SyncEquipData(equipItem);
				}
			}
			if (flag)
			{
				Debug.LogErrorFormat("EquipItemDbId : {0}", new object[]
				{
					equipItem.EquipItemDbId
				});
			}
		}
	}

	/// <summary>
	/// Sets Exp to 0 for items at the max level of their grade. CLASS and SHARE_NPC items write
	/// their id into the owner's ten-slot array, which is created on first use. The item's old slot
	/// is not cleared here, so callers must clear it first, as SyncEquipItemData does through
	/// RemoveEquipData.
	/// </summary>
	private void SyncEquipData(EquipItem equipItemData)
	{
		int maxItemLevel = GM2DefineValue.GetMaxItemLevel((int)equipItemData.Grade);
		if (maxItemLevel == (int)((byte)equipItemData.Level))
		{
			equipItemData.Exp = 0;
		}
		if (equipItemData.OwnerType == EquipOwnerType.CLASS)
		{
			long equipOwner = equipItemData.EquipOwner;
			if (!this.mPcClassEquips.ContainsKey(equipOwner))
			{
				this.mPcClassEquips[equipOwner] = new M2Int64[10];
			}
			this.mPcClassEquips[equipOwner][(int)((byte)equipItemData.EquipSlot)] = equipItemData.EquipItemDbId;
		}
		else if (equipItemData.OwnerType == EquipOwnerType.SHARE_NPC)
		{
			long equipOwner2 = equipItemData.EquipOwner;
			if (!this.mNpcEquips.ContainsKey(equipOwner2))
			{
				this.mNpcEquips[equipOwner2] = new M2Int64[10];
			}
			this.mNpcEquips[equipOwner2][(int)((byte)equipItemData.EquipSlot)] = equipItemData.EquipItemDbId;
		}
		// The called method currently has an empty body.
		this.UpdateUsingInventoryCount();
	}

	/// <summary>
	/// Updates class presets from the item's old record (lastItemData, null for new items) and its
	/// new one. Moving to PCCLASS_CHANGE or BANK removes the item from all presets. Moving from one
	/// class to another removes it from the old owner's preset, then
	/// AddAndRemovePcClassPresetEquipment handles the new owner. Class-to-bag removes it from the
	/// old owner only. A new or non-class item going into EQUIP_CLASS is added. Any other move
	/// changes nothing.
	/// </summary>
	private void UpdatePresetEquipment(EquipItem lastItemData, EquipItem equipItemData)
	{
		if (equipItemData.InvenType == ItemInventoryType.PCCLASS_CHANGE)
		{
			this.RemoveAllPcClassPresetEquipment(equipItemData);
		}
		else if (lastItemData != null && lastItemData.InvenType == ItemInventoryType.EQUIP_CLASS)
		{
			if (equipItemData.InvenType == ItemInventoryType.EQUIP_CLASS)
			{
				PcClassData pcClassDataByDbId = this.GetPcClassDataByDbId(lastItemData.EquipOwner);
				if (pcClassDataByDbId == null)
				{
					return;
				}
				bool shouldBackupAndApply = true;
				// Backup and apply are skipped when the item stays with the same class owner and
				// only changes slot.
				if (pcClassDataByDbId.DbId == equipItemData.EquipOwner)
				{
					shouldBackupAndApply = false;
				}
				this.RemovePcClassPresetEquipmentByDbId(pcClassDataByDbId.DbId, shouldBackupAndApply, new M2Int64[]
				{
					lastItemData.EquipItemDbId
				});
				this.AddAndRemovePcClassPresetEquipment(equipItemData);
			}
			else if (equipItemData.InvenType == ItemInventoryType.BAG)
			{
				PcClassData pcClassDataByDbId2 = this.GetPcClassDataByDbId(lastItemData.EquipOwner);
				if (pcClassDataByDbId2 == null)
				{
					return;
				}
				this.RemovePcClassPresetEquipmentByDbId(pcClassDataByDbId2.DbId, false, new M2Int64[]
				{
					equipItemData.EquipItemDbId
				});
			}
		}
		else if (equipItemData.InvenType == ItemInventoryType.EQUIP_CLASS)
		{
			this.AddAndRemovePcClassPresetEquipment(equipItemData);
		}
		else if (equipItemData.InvenType == ItemInventoryType.BANK)
		{
			this.RemoveAllPcClassPresetEquipment(equipItemData);
		}
	}

	/// <summary>
	/// Handles the server's unequip-all answer for one class or shared NPC. Because the owner's
	/// cached slot array is fetched and zeroed in place, the owner's slots are cleared as a side
	/// effect. Each item found is moved to the bag (counted only if it was not already there) and
	/// loses its owner. Slot ids with no matching item keep their value.
	/// </summary>
	public void UnequipItemAll(M2Share.Packet.CGPacket.GCUnequipItemAllAnsPacket packet)
	{
		M2Int64[] array = null;
		BaseClassData baseClassData = null;
		if (packet.EquipType == EquipOwnerType.NONE)
		{
			return;
		}
		bool flag = false;
		if (packet.EquipType == EquipOwnerType.CLASS)
		{
			flag = true;
			baseClassData = Player.Instance.GetPcClassDataByDbId(packet.EquipOwner);
			array = this.GetPcClassEquipDbIds(packet.EquipOwner);
		}
		else if (packet.EquipType == EquipOwnerType.SHARE_NPC)
		{
			baseClassData = Player.Instance.GetNpcClassData(packet.EquipOwner);
			array = this.GetNpcEquipDbIds(packet.EquipOwner);
		}
		if (array == null)
		{
			return;
		}
		// Must run before the loop below, because it receives the same array and the loop zeroes
		// its ids.
		if (flag)
		{
			this.RemovePcClassPresetEquipmentByDbId((long)baseClassData.DbId, false, array);
		}
		for (int i = 0; i < array.Length; i++)
		{
			EquipItem equipDataByEquipItemDbId = this.GetEquipDataByEquipItemDbId(array[i]);
			if (equipDataByEquipItemDbId != null)
			{
				if (equipDataByEquipItemDbId.InvenType != ItemInventoryType.BAG)
				{
					this.mInvenItemCount++;
					equipDataByEquipItemDbId.InvenType = ItemInventoryType.BAG;
				}
				equipDataByEquipItemDbId.OwnerType = EquipOwnerType.NONE;
				equipDataByEquipItemDbId.EquipOwner = 0L;
				array[i] = 0L;
			}
		}
		// The system message is skipped while a class-combat diff is pending; the combat power
		// update still runs.
		if (!ObjDiffMgr.Instance.IsDiffDataByDiffType(ObjDiffType.CLASS_COMBAT))
		{
			NotifyMgr.Instance.AddSystemMessageByClassData(baseClassData, PriorityType.REALTIME_PRIORITY);
		}
		baseClassData.UpdateCombatPower(true, PriorityType.MSG_AFTER_CUTSCENE_PRIORITY);
	}

	public void UpdateUsingInventoryCount()
	{
	}

	/// <summary>
	/// Clears the item's slot in its current owner's array, using the owner and slot stored on the
	/// item itself. The owner's array must already exist, because the dictionary indexer is used
	/// without a key check. Owners other than CLASS and SHARE_NPC are ignored.
	/// </summary>
	public void RemoveEquipData(EquipItem equipData)
	{
		if (equipData.OwnerType == EquipOwnerType.CLASS)
		{
			long equipOwner = equipData.EquipOwner;
			M2Int64[] array = this.mPcClassEquips[equipOwner];
			int num = (int)((byte)equipData.EquipSlot);
			array[num] = 0L;
			this.CheckLookItemEquipAddMessage(equipData);
		}
		else if (equipData.OwnerType == EquipOwnerType.SHARE_NPC)
		{
			long equipOwner2 = equipData.EquipOwner;
			M2Int64[] array2 = this.mNpcEquips[equipOwner2];
			int num = (int)((byte)equipData.EquipSlot);
			array2[num] = 0L;
			this.CheckLookItemEquipAddMessage(equipData);
		}
	}

	/// <summary>
	/// Posts a removal message only for look-type equipment with a FOREVER period.
	/// </summary>
	public void CheckLookItemEquipAddMessage(EquipItem equipData)
	{
		if (SytaVia.Util.CheckLookEquipment(equipData.EquipType) && equipData.PeriodType == ItemPeriodType.FOREVER)
		{
			NotifyMgr.Instance.AddSystemMessageByLookItemEquip(M2Util.OutputStringFormat(M2StrID.REMOVE_LOOKTYPE_ITEM, new object[]
			{
				GItemHelper.GetName(equipData)
			}), SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY);
		}
	}

	/// <summary>
	/// Applies one server update. For a known id, the old slot is cleared and counters move only
	/// when the inventory type changed; for example, BAG to BANK gives inven -1 and storage +1. A
	/// new BANK item adds to storage. A new BAG item is counted, flagged in the indicators and may
	/// be auto-locked. New items of other types are not counted.
	/// </summary>
	public void SyncEquipItemData(SytaVia.EquipItem equipServerData)
	{
		EquipItem equipItem = new EquipItem(equipServerData);
		EquipItem equipItem2 = null;
		bool flag = false;
		if (this.mEquips.ContainsKey(equipItem.EquipItemDbId))
		{
			equipItem2 = this.mEquips[equipItem.EquipItemDbId];
			// Keeps the local Lock flag rather than taking the incoming record's value.
			equipItem.Lock = equipItem2.Lock;
			// Clears the old owner and slot before SyncEquipData writes the new ones, so a moved
			// item does not stay in its former slot.
			this.RemoveEquipData(this.mEquips[equipItem.EquipItemDbId]);
			IndicatorMgr.Instance.RemoveItemInventory_EquipItem_New((long)equipItem.EquipItemDbId);
			IndicatorMgr.Instance.AddItemInventory_EquipItem(equipItem);
			if (equipItem2.InvenType != equipItem.InvenType)
			{
				if (equipItem2.InvenType == ItemInventoryType.BANK)
				{
					this.mStorageItemCount--;
				}
				else if (equipItem2.InvenType == ItemInventoryType.BAG)
				{
					this.mInvenItemCount--;
				}
				if (equipItem.InvenType == ItemInventoryType.BANK)
				{
					this.mStorageItemCount++;
				}
				else if (equipItem.InvenType == ItemInventoryType.BAG)
				{
					this.mInvenItemCount++;
				}
			}
		}
		else if (equipItem.InvenType == ItemInventoryType.BANK)
		{
			this.mStorageItemCount++;
		}
		else if (equipItem.InvenType == ItemInventoryType.BAG)
		{
			IndicatorMgr.Instance.AddItemInventory_EquipItem(equipItem);
			this.mInvenItemCount++;
			flag = true;
		}
		// The entry is replaced by the new object, so references to the previous EquipItem held
		// elsewhere no longer reflect the cache.
		this.mEquips[equipItem.EquipItemDbId] = equipItem;
		if (flag)
		{
			this.SetItemAutoLock(this.mEquips[equipItem.EquipItemDbId]);
		}
		this.SyncEquipData(equipItem);
		// Both calls compare the old record (null for a new item) with the new one, so they must
		// run after the cache has been updated.
		this.UpdateClassEquipData(equipItem2, equipItem);
		this.UpdatePresetEquipment(equipItem2, equipItem);
	}

	/// <summary>
	/// Locks the item only when its table row has AUTO_LOCK set and the AutoLock option is on. The
	/// whole lock file is then rewritten.
	/// </summary>
	public void SetItemAutoLock(EquipItem equipItem)
	{
		if (this.mEquips.ContainsKey(equipItem.EquipItemDbId))
		{
			Item_Data dataByID = M2TableDB.Item.GetDataByID((int)equipItem.ItemTableId);
			if (dataByID != null && dataByID.ID > 0 && dataByID.AUTO_LOCK.ToBool() && OptionData.Instance.AutoLock)
			{
				this.mEquips[equipItem.EquipItemDbId].Lock = true;
				this.SaveItemLocks();
			}
		}
	}

	/// <summary>
	/// Undoes an item's effects before dropping it: counters, the owner's slot, town part refresh
	/// and presets. A class-owned item is removed from that owner's preset with backup. Items with
	/// any other owner are removed from all presets. Both counters are clamped at 0. The indicator
	/// removal runs even when the id is unknown.
	/// </summary>
	public void DeleteItem(long itemDbId)
	{
		EquipItem equipItem;
		if (this.mEquips.TryGetValue(itemDbId, out equipItem))
		{
			if (equipItem.InvenType == ItemInventoryType.BANK)
			{
				this.mStorageItemCount--;
			}
			if (equipItem.InvenType == ItemInventoryType.BAG)
			{
				this.mInvenItemCount--;
			}
			EquipItem equipItem2 = this.mEquips[itemDbId];
			if (equipItem2.OwnerType == EquipOwnerType.CLASS)
			{
				long equipOwner = equipItem2.EquipOwner;
				M2Int64[] array = this.mPcClassEquips[equipOwner];
				int num = (int)((byte)equipItem2.EquipSlot);
				array[num] = 0L;
				TownController.Instance.AddRefreshParts(equipOwner, equipItem2.OwnerType);
				this.RemovePcClassPresetEquipmentByDbId(equipOwner, true, new M2Int64[]
				{
					equipItem2.EquipItemDbId
				});
			}
			else if (equipItem2.OwnerType == EquipOwnerType.SHARE_NPC)
			{
				long equipOwner2 = equipItem2.EquipOwner;
				M2Int64[] array2 = this.mNpcEquips[equipOwner2];
				int num = (int)((byte)equipItem2.EquipSlot);
				array2[num] = 0L;
				TownController.Instance.AddRefreshParts(equipOwner2, equipItem2.OwnerType);
				this.RemoveAllPcClassPresetEquipment(equipItem2);
			}
			else
			{
				this.RemoveAllPcClassPresetEquipment(equipItem2);
			}
			if (this.mStorageItemCount < 0)
			{
				this.mStorageItemCount = 0;
			}
			if (this.mInvenItemCount < 0)
			{
				this.mInvenItemCount = 0;
			}
			this.mEquips.Remove(itemDbId);
		}
		IndicatorMgr.Instance.RemoveItemInventory_EquipItem_New(itemDbId);
	}

	/// <summary>
	/// Collects the ids of locked items in dictionary enumeration order; this is the list
	/// SaveItemLocks writes.
	/// </summary>
	public List<long> GetItemLockList()
	{
		List<long> list = new List<long>();
		using (Dictionary<M2Int64, EquipItem>.Enumerator enumerator = this.mEquips.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<M2Int64, EquipItem> keyValuePair = enumerator.Current;
				if (keyValuePair.Value.Lock)
				{
					list.Add((long)enumerator.Current.Key);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// i holds the count and j is the index; ids not present in mEquips are skipped.
	/// </summary>
	public void SetItemLocks(List<long> equipItemLockList)
	{
		for (int i = equipItemLockList.Count, j = 0; j < i; j++)
		{
			EquipItem equipDataByEquipItemDbId = this.GetEquipDataByEquipItemDbId(equipItemLockList[j]);
			if (equipDataByEquipItemDbId != null)
			{
				equipDataByEquipItemDbId.Lock = true;
			}
		}
	}

	public EquipItem GetEquipDataByEquipItemDbId(long equipDbId)
	{
		EquipItem result = null;
		// The long id is converted to M2Int64 to match the dictionary key type.
		if (!this.mEquips.TryGetValue((M2Int64)equipDbId, out result))
		{
			return null;
		}
		return result;
	}

	/// <summary>
	/// An item is dual-wieldable when its equip type, with "LOOK_" removed, appears at the same
	/// index in both the MAIN_ and SUB_ lists of the class equip row. Example: "LOOK_AXE" becomes
	/// "AXE" and is dual when MAIN_[i] and SUB_[i] both equal "AXE". Replace removes every
	/// occurrence of "LOOK_", not just a leading one.
	/// </summary>
	public bool IsDualable(string equipName, int itemTableId)
	{
		Class_Equip_Data dataByNAME = M2TableDB.Class_Equip.GetDataByNAME(equipName);
		Item_Data dataByID = M2TableDB.Item.GetDataByID(itemTableId);
		string right = dataByID.EQUIP_TYPE.Replace("LOOK_", string.Empty);
		for (int i = 0; i < dataByNAME.MAIN_.Length; i++)
		{
			// MAIN_ and SUB_ are read as parallel arrays, with MAIN_'s length as the bound.
			if (right == dataByNAME.MAIN_[i] && right == dataByNAME.SUB_[i])
			{
				return true;
			}
		}
		return false;
	}

	public bool IsPcDualable(int classId, int itemTableId)
	{
		PC_Class_Data dataByID = M2TableDB.PC_Class.GetDataByID(classId);
		return this.IsDualable(dataByID.EQUIP, itemTableId);
	}

	/// <summary>
	/// Resolves the NPC's class row from its class id before applying the same dual-wield check.
	/// </summary>
	public bool IsNpcDualable(long npcDbId, int itemTableId)
	{
		NpcClassData npcClassData = this.GetNpcClassData(npcDbId);
		NPC_Class_Data dataByID = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
		return this.IsDualable(dataByID.EQUIP, itemTableId);
	}

	/// <summary>
	/// A NEVER equip limit always blocks the item, and a CLASS value of "ALL" always allows it.
	/// Otherwise the check is a substring test, so the class name only has to appear somewhere in
	/// the item's CLASS string.
	/// </summary>
	public bool IsPcEquipable(int classId, int itemTableId)
	{
		PC_Class_Data dataByID = M2TableDB.PC_Class.GetDataByID(classId);
		Item_Data dataByID2 = M2TableDB.Item.GetDataByID(itemTableId);
		EquipLimitType equipLimitType = M2EnumHelper.ToEnumFast<EquipLimitType>(dataByID2.EQUIP_LIMIT_TYPE, EquipLimitType.NONE);
		if (equipLimitType == EquipLimitType.NEVER)
		{
			return false;
		}
		if (dataByID2.CLASS.Equals("ALL"))
		{
			return true;
		}
		return dataByID2.CLASS.Contains(dataByID.CLASS);
	}

	/// <summary>
	/// Unknown NPCs are never allowed. The item type check comes first, then the item's default
	/// slot must be open for the NPC's base grade and level.
	/// </summary>
	public bool IsNpcEquipable(long npcDbId, int itemTableId)
	{
		NpcClassData npcClassData = this.GetNpcClassData(npcDbId);
		if (npcClassData == null)
		{
			return false;
		}
		NPC_Class_Data dataByID = M2TableDB.NPC_Class.GetDataByID(npcClassData.ClassId);
		Item_Data dataByID2 = M2TableDB.Item.GetDataByID(itemTableId);
		bool flag = this.EquipableItemTypeByNpc(dataByID2, dataByID);
		if (flag)
		{
			ClassEquipSlot equipableSlot = GItemHelper.GetEquipableSlot(itemTableId, false);
			flag &= GItemHelper.IsNpcAvailableEquipSlot(equipableSlot, (int)npcClassData.BaseGrade, (int)npcClassData.Level);
		}
		return flag;
	}

	/// <summary>
	/// MAIN and SUB also require the item's equip type, with "LOOK_" removed, to appear in that
	/// slot's list for the class. Every other slot falls back to the class and limit check alone.
	/// </summary>
	public bool IsPcEquipableSlot(int classId, int itemTableId, ClassEquipSlot slot)
	{
		if (slot == ClassEquipSlot.MAIN)
		{
			PC_Class_Data dataByID = M2TableDB.PC_Class.GetDataByID(classId);
			Class_Equip_Data dataByNAME = M2TableDB.Class_Equip.GetDataByNAME(dataByID.EQUIP);
			Item_Data dataByID2 = M2TableDB.Item.GetDataByID(itemTableId);
			bool flag = this.EquipableItemTypeByPc(dataByID2, dataByID);
			if (flag)
			{
				string right = dataByID2.EQUIP_TYPE.Replace("LOOK_", string.Empty);
				for (int i = 0; i < dataByNAME.MAIN_.Length; i++)
				{
					if (right == dataByNAME.MAIN_[i])
					{
						return true;
					}
				}
			}
		}
		else if (slot == ClassEquipSlot.SUB)
		{
			PC_Class_Data dataByID3 = M2TableDB.PC_Class.GetDataByID(classId);
			Class_Equip_Data dataByNAME2 = M2TableDB.Class_Equip.GetDataByNAME(dataByID3.EQUIP);
			Item_Data dataByID4 = M2TableDB.Item.GetDataByID(itemTableId);
			bool flag2 = this.EquipableItemTypeByPc(dataByID4, dataByID3);
			if (flag2)
			{
				string right2 = dataByID4.EQUIP_TYPE.Replace("LOOK_", string.Empty);
				for (int j = 0; j < dataByNAME2.SUB_.Length; j++)
				{
					if (right2 == dataByNAME2.SUB_[j])
					{
						return true;
					}
				}
			}
		}
		else
		{
			return this.IsPcEquipable(classId, itemTableId);
		}
		return false;
	}

	/// <summary>
	/// Same rule as IsPcEquipable, applied to table rows that have already been looked up.
	/// </summary>
	private bool EquipableItemTypeByPc(Item_Data itemTableData, PC_Class_Data pcTableData)
	{
		EquipLimitType equipLimitType = M2EnumHelper.ToEnumFast<EquipLimitType>(itemTableData.EQUIP_LIMIT_TYPE, EquipLimitType.NONE);
		if (equipLimitType == EquipLimitType.NEVER)
		{
			return false;
		}
		if (itemTableData.CLASS.Equals("ALL"))
		{
			return true;
		}
		return itemTableData.CLASS.Contains(pcTableData.CLASS);
	}
}
