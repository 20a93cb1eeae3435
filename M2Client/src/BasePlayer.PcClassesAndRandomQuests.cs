/*
 * Derives per-player flags for the PC classes from table data and owned assets, and keeps the
 * player's random quest set in step with lists passed in. Update methods rebuild caches held in
 * fields: classes the player could newly acquire, upgrade costs of learned skills per owned class,
 * and owned classes sitting at the top of their grade with the gold cost to grade up. After
 * rebuilding, they can ask IndicatorMgr to refresh the CHARACTER indicator, while the Is/Has/Can
 * checks read those caches or recompute from the tables. Equip checks scan inventory items against
 * empty class slots, letting a one-handed weapon fill the second weapon slot when it forms a valid
 * pair. Phone-number event timing, chat tab fallback, refresh-time saving and quest lookups mostly
 * read or forward to mPcData.
 */
using M2;
using SytaVia;
using M2Client;
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using EquipItem = M2Client.EquipItem;
using PcClassData = M2Client.PcClassData;
using QuestData = M2Client.QuestData;

public partial class BasePlayer
{
	/// <summary>
	/// Rebuilds mNewAcquirePcClassDic for every table class the player does not own that has an
	/// acquire row, a met prerequisite and a known required item. Such a class gets true when
	/// enough of that item is held and false otherwise. Classes failing an earlier check get no
	/// entry at all. A message is queued only for a class whose previous entry was false and is now
	/// true, so classes missing from the previous snapshot never trigger one.
	/// </summary>
	public void UpdateNewAcquirePcClassDic(bool needShowMessage, bool updateIcon = true)
	{
		// The snapshot must be copied before Clear, because the message logic compares the old
		// flag with the new one.
		Dictionary<M2Int, bool> prevAcquirePcClassDic = new Dictionary<M2Int, bool>(mNewAcquirePcClassDic);
		mNewAcquirePcClassDic.Clear();

		foreach (var item in M2TableDB.PC_Class.rowsByID)
		{
			if (PcClassDic.ContainsKey(item.Key))
				continue;

			PC_Class_Data pcClassData = item.Value;

			PC_Class_Acquire_Data data = null;
			if (!M2TableDB.PC_Class_Acquire.rowsByCLASS.TryGetValue(pcClassData.CLASS.ToString(), out data))
				continue;

			// An empty, zero or "NONE" REQUIRE_CLASS means there is no prerequisite class.
			if (!data.REQUIRE_CLASS.IsNullOrEmtpyOrZero() && data.REQUIRE_CLASS != "NONE")
			{
				PC_Class_Data requirePcClassData = M2TableDB.PC_Class.GetDataByCLASS(data.REQUIRE_CLASS);
				if (requirePcClassData == null || !PcClassDic.ContainsKey(requirePcClassData.ID))
					continue;

				// For example, REQUIRE_GRADE 3 with the prerequisite class at grade 2 skips this
				// class, so it gets no entry.
				if (PcClassDic[requirePcClassData.ID].Grade < data.REQUIRE_GRADE)
					continue;
			}

			Item_Data itemData = null;
			if (!M2TableDB.Item.rowsByNAME.TryGetValue(data.REQUIRE_ITEM, out itemData))
				continue;

			// For example, with REQUIRE_ITEM_NUM 5, holding 4 of the item stores false and holding
			// 5 stores true.
			if (this.GetAsset(itemData.ID) >= data.REQUIRE_ITEM_NUM)
			{
				if (needShowMessage && prevAcquirePcClassDic.ContainsKey(pcClassData.ID) && !prevAcquirePcClassDic[pcClassData.ID])
				{
					SystemMessageData messageData = new SystemMessageData(
						M2Util.OutputString(M2StrID.COMMON_TEXT_SYSTEMMSG_OBTAIN_CLASS, StringType.UI),
						NotifyType.SYSTEM_MESSAGE, SystemMessageType.NORMAL, PriorityType.REALTIME_PRIORITY);

					NotifyMgr.Instance.AddNotifyData(messageData);
				}
				mNewAcquirePcClassDic[pcClassData.ID] = true;
			}
			else
			{
				mNewAcquirePcClassDic[pcClassData.ID] = false;
			}
		}

		// Passing updateIcon false lets batch callers skip the indicator refresh.
		if (updateIcon)
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	/// <summary>
	/// Returns true only when the cached flag from UpdateNewAcquirePcClassDic is true and, with
	/// costCheck, the player holds at least COST_RUBIT rubit. The table lookups and the cost read
	/// run even when costCheck is false.
	/// </summary>
	public bool IsNewPcClassByClassId(int pcClassId, bool costCheck = true)
	{
		PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(pcClassId);
		M2Int cost = M2TableDB.PC_Class_Acquire.GetDataByCLASS(pcClassData.CLASS).COST_RUBIT;
		if (costCheck)
		{
			if (!this.IsEnoughAsset(ItemCategory.RUBIT, cost))
				return false;
		}
		return (mNewAcquirePcClassDic.ContainsKey(pcClassId) && mNewAcquirePcClassDic[pcClassId]);
	}

	/// <summary>
	/// Each owned class is refreshed with updateIcon false, so this loop itself requests no
	/// indicator update.
	/// </summary>
	public void UpdateAllPcClassAcquireSkillNewMark()
	{
		foreach (var item in this.PcClassDic)
		{
			this.UpdatePcClassAcquireSkillNewMarkByClassId(item.Value.ClassId, updateIcon : false);
		}
	}

	/// <summary>
	/// Rebuilds the list of (cost item, cost) pairs for the learned skills of an owned class that
	/// are below their max level. Unlearned (level 0) and maxed skills are skipped. Equal pairs are
	/// stored once, so the list holds distinct costs rather than one entry per skill.
	/// </summary>
	public void UpdatePcClassAcquireSkillNewMarkByClassId(int classId, bool updateIcon = true)
	{
		if (!PcClassDic.ContainsKey(classId))
			return;

		if (!mNewPcClassCanAcquireSkillDic.ContainsKey(classId))
			mNewPcClassCanAcquireSkillDic.Add(classId, new List<KeyValuePair<string, int>>());

		mNewPcClassCanAcquireSkillDic[classId].Clear();

		for (int i = 0; i < PcClassDic[classId].SkillDatas.Length; ++i)
		{
			var skillData = PcClassDic[classId].SkillDatas[i];

			int maxSkillLevel = GSkillHelper.GetMaxSkillLevel(skillData.SkillTableData);
			if (skillData.SkillLevel == 0 || skillData.SkillLevel >= maxSkillLevel)
				continue;

			// When a skill has no level-up cost row, these defaults stay, and the pair ("0", 0) is
			// still added.
			int cost = 0;
			string costItem = "0";

			// NOTE : SKILL_LEVEL_UP_COST 가 비어 있는 것은 업그레이드 할 수 없는 레벨까지 도달하여 다음 업그레이드 액션을 기록하지 않는 처리를 해줍니다.(Pro 22349)
			if (!skillData.SkillTableData.SKILL_LEVEL_UP_COST.IsNullOrEmtpyOrZero())
			{
				Skill_Level_Up_Cost_Data skillLevelUpCostData = M2TableDB.Skill_Level_Up_Cost.GetDataByNAME(skillData.SkillTableData.SKILL_LEVEL_UP_COST);
				costItem = skillLevelUpCostData.COST_ITEM;
				// COST_LV is indexed by the current level minus one. A skill at level 1 reads
				// COST_LV[0], and level 0 is excluded above, so the index is never negative.
				cost = skillLevelUpCostData.COST_LV[(int)skillData.SkillLevel - 1];
			}	
			
			KeyValuePair<string, int> newSkillPair = new KeyValuePair<string, int>(costItem, cost);
			// KeyValuePair equality compares both the item name and the amount.
			if (!mNewPcClassCanAcquireSkillDic[classId].Contains(newSkillPair))
				mNewPcClassCanAcquireSkillDic[classId].Add(newSkillPair);
		}

		if (updateIcon)
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	// 자동 착용이 가능한 여부를 판단하기 위해 사용합니다.
	public bool HasEnableClassAutoEquipsByClassId(int pcId, BaseClassEnum baseClass = BaseClassEnum.BASE)
	{
		// Returns true at the first inventory item that could go into an empty slot of the owned
		// class pcId and passes IsPcEquipable. A weapon candidate must also pass the pair check
		// against a worn weapon, using the class EQUIP value, unless neither weapon slot is worn.
		if (!HasPcClassByClassId(pcId))
			return false;

		var pcEquipDatas = GetPcClassEquipDatas(pcId);
		var emptySlots = GItemHelper.GetEmptyEquipSlot(pcEquipDatas);
		if (emptySlots.Count <= 0)
			return false;

		// 쌍무기 여부 체크용
		ItemEquipType condition0EquipType = (ItemEquipType)(-1);
		ItemEquipType condition1EquipType = (ItemEquipType)(-1);

		// Each sentinel is replaced by a worn type only when that slot is occupied.
		// pcEquipDatas[0] and pcEquipDatas[1] are read as the two weapon positions.
		if (!emptySlots.Contains(0))
			condition0EquipType = pcEquipDatas[0].EquipType;
		if (!emptySlots.Contains(ClassEquipSlot.SUB))
			condition1EquipType = pcEquipDatas[1].EquipType;

		foreach (var item in this.Equips)
		{
			EquipItem equipItem = item.Value;
			if (equipItem.InvenType != ItemInventoryType.INVEN)
				continue;

			int itemId = (int)equipItem.ItemTableId;
			ClassEquipSlot dataSlot = GItemHelper.GetEquipableSlot(itemId);

			bool enableSlotCheck = false;

			// When the second weapon slot is empty, an item whose slot is WEAPON0 still qualifies
			// if its alternate equipable slot is WEAPON1.
			if (emptySlots.Contains(dataSlot))
				enableSlotCheck = true;
			else if (condition1EquipType == (ItemEquipType)(-1) && dataSlot == ClassEquipSlot.WEAPON0)
				enableSlotCheck = GItemHelper.GetEquipableSlot(itemId, true) == ClassEquipSlot.WEAPON1;			

			if (enableSlotCheck)
			{
				PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(pcId);
				if (IsPcEquipable(pcId, itemId))
				{
					if ((dataSlot != ClassEquipSlot.WEAPON0 && dataSlot != ClassEquipSlot.WEAPON1))
						return true;
					else
					{
						// 한손 무기라면 쌍무기 확인
						if (condition0EquipType == (ItemEquipType)(-1) && condition1EquipType == (ItemEquipType)(-1))
							return true;
						else
						{
							ItemEquipType condition0 = (ItemEquipType)(-1);
							ItemEquipType condition1 = (ItemEquipType)(-1);

							// When exactly one weapon position is worn, the candidate takes the
							// empty side. For example, an empty slot 0 with type B in the sub slot
							// gives the pair (candidate, B).
							if (condition0EquipType == (ItemEquipType)(-1))
							{
								condition0 = equipItem.EquipType;
								condition1 = condition1EquipType;
							}
							else if (condition1EquipType == (ItemEquipType)(-1))
							{
								condition0 = condition0EquipType;
								condition1 = equipItem.EquipType;
							}

							if (GItemHelper.IsCorrectPair(classData.EQUIP, condition0, condition1))
								return true;
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Single-slot variant: only for the local player's own data, false if the slot is already
	/// worn, and items used in an equipment preset are skipped.
	/// </summary>
	public bool HasEnableClassAutoEquipByClassId(int classId, ClassEquipSlot equipSlot)
	{
		if (!IsMine())
			return false;

		if (!HasPcClassByClassId(classId))
			return false;

		EquipItem pcEquipData = GetPcClassEquipDataByClassId(classId, equipSlot);

		// 이미 장착을 하고 있으면 false
		if (pcEquipData != null)
			return false;

		// 쌍무기 여부 체크용
		ItemEquipType condition0EquipType = (ItemEquipType)(-1);
		ItemEquipType condition1EquipType = (ItemEquipType)(-1);

		// For a weapon slot, only the opposite weapon slot's type is recorded, so the pair check
		// compares the candidate with the other hand.
		if (equipSlot == ClassEquipSlot.WEAPON0)
		{
			EquipItem tempEquip = GetPcClassEquipDataByClassId(classId, ClassEquipSlot.WEAPON1);
			if (tempEquip != null)
				condition1EquipType = tempEquip.EquipType;
		}
		else if (equipSlot == ClassEquipSlot.WEAPON1)
		{
			EquipItem tempEquip = GetPcClassEquipDataByClassId(classId, ClassEquipSlot.WEAPON0);
			if (tempEquip != null)
				condition0EquipType = tempEquip.EquipType;
		}

		foreach (var item in this.Equips)
		{
			EquipItem equipItem = item.Value;
			if (equipItem.InvenType != ItemInventoryType.INVEN)
				continue;

			if (IsPresetEquipmentPcClassData(equipItem.EquipItemDbId))
				continue;

			int itemId = (int)equipItem.ItemTableId;
			ClassEquipSlot dataSlot = GItemHelper.GetEquipableSlot(itemId);

			// Keeps items whose slot equals the requested one, plus WEAPON0 items when either
			// weapon slot is requested. For a non-weapon request, only an exact slot match passes.
			if (dataSlot != equipSlot && (dataSlot != ClassEquipSlot.WEAPON0 ||
				(equipSlot != ClassEquipSlot.WEAPON0 && equipSlot != ClassEquipSlot.WEAPON1)))
				continue;

			bool enableSlotCheck = true;
			// condition1 is set only when WEAPON0 is requested, so a request for WEAPON1 accepts a
			// WEAPON0 item only if it can also go to WEAPON1.
			if (condition1EquipType == (ItemEquipType)(-1) && dataSlot == ClassEquipSlot.WEAPON0 && equipSlot != ClassEquipSlot.WEAPON0)
				enableSlotCheck = GItemHelper.GetEquipableSlot(itemId, true) == ClassEquipSlot.WEAPON1;
			
			if (enableSlotCheck)
			{
				PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(classId);
				if (IsPcEquipable(classId, itemId))
				{
					if ((dataSlot != ClassEquipSlot.WEAPON0 && dataSlot != ClassEquipSlot.WEAPON1))
						return true;
					else
					{
						// 한손 무기라면 쌍무기 확인
						if (condition0EquipType == (ItemEquipType)(-1) && condition1EquipType == (ItemEquipType)(-1))
							return true;
						else
						{
							ItemEquipType condition0 = (ItemEquipType)(-1);
							ItemEquipType condition1 = (ItemEquipType)(-1);

							if (condition0EquipType == (ItemEquipType)(-1))
							{
								condition0 = equipItem.EquipType;
								condition1 = condition1EquipType;
							}
							else if (condition1EquipType == (ItemEquipType)(-1))
							{
								condition0 = condition0EquipType;
								condition1 = equipItem.EquipType;
							}

							if (GItemHelper.IsCorrectPair(classData.EQUIP, condition0, condition1))
								return true;
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Checks every equip id returned for the given argument, asking Player.Instance rather than
	/// this player whether each one can be developed.
	/// </summary>
	public bool IsPcEquipItemDevelopEnableByDbId(int dbId)
	{
		var pcEquipDbIds = GetPcClassEquipDbIds(dbId);
		for (int i = 0; i < pcEquipDbIds.Length; ++i)
		{
			if (Player.Instance.IsItemDevelopEnable(pcEquipDbIds[i]))
				return true;
		}

		return false;
	}

	/// <summary>
	/// Order of checks: already owned, no acquire rows, not enough required item, then prerequisite
	/// class owned at REQUIRE_GRADE. Only the first acquire row of the class is consulted.
	/// </summary>
	public bool CanAcquirePcClassyClassId(int classId)
	{
		if (HasPcClassByClassId(classId))
			return false;

		PC_Class_Data pcClassData = M2TableDB.PC_Class.GetDataByID(classId);
		List<PC_Class_Acquire_Data> pcClassAcquireDatas = M2TableDB.PC_Class_Acquire.SelectByCLASS(pcClassData.CLASS);
		
		if (pcClassAcquireDatas.Count <= 0)
			return false;

		var pcClassAcquireData = pcClassAcquireDatas[0];

		Item_Data itemData = M2TableDB.Item.GetDataByNAME(pcClassAcquireData.REQUIRE_ITEM);
		if (this.GetAsset(itemData.ID) < pcClassAcquireData.REQUIRE_ITEM_NUM)
			return false;

		// 필요 직업과 등급
		if (!pcClassAcquireData.REQUIRE_CLASS.IsNullOrEmtpyOrZero() && pcClassAcquireData.REQUIRE_CLASS != "NONE")
		{
			PC_Class_Data requirePcClassData = M2TableDB.PC_Class.GetDataByCLASS(pcClassAcquireData.REQUIRE_CLASS);
			PcClassData pcClassData2 = GetPcClassDataByClassId(requirePcClassData.ID);
			if (pcClassData2 == null)
				return false;

			if (pcClassData2.Grade < pcClassAcquireData.REQUIRE_GRADE)
				return false;
		}

		return true;
	}

	/// <summary>
	/// Covers every table class, owned or not, so entries for classes no longer owned are removed.
	/// </summary>
	protected void UpdateAllMaxLevelOfGradePcClass()
	{
		foreach (var item in M2TableDB.PC_Class.rowsByID)
		{
			UpdateMaxLevelOfGradePcClassByClassId(item.Key);
		}
	}

	/// <summary>
	/// Keeps an entry in mMaxLevelOfGradePcClassDic, holding the gold cost to grade up, only for an
	/// owned class below both grade caps that is at the max level of its grade with that level's
	/// exp filled. Failing any condition removes the entry. For example, a grade 2 class at
	/// GetMaxClassLevel(2) with Exp &gt;= REQUIRE_EXP stores GRADE_UP_COST_G[1].
	/// </summary>
	public void UpdateMaxLevelOfGradePcClassByClassId(int pcClassId)
	{
		if (!PcClassDic.ContainsKey(pcClassId))
		{
			if (mMaxLevelOfGradePcClassDic.ContainsKey(pcClassId))
				mMaxLevelOfGradePcClassDic.Remove(pcClassId);

			return;
		}

		PcClassData pcClassData = PcClassDic[pcClassId];

		// Both caps apply, so the lower of the two is the effective limit.
		if (pcClassData.Grade >= M2SharedConfig.Instance.MAX_CLASS_GRADE_LIMIT ||
			pcClassData.Grade >= M2SharedConfig.Instance.MAX_CLASS_GRADE)
		{
			if (mMaxLevelOfGradePcClassDic.ContainsKey(pcClassId))
				mMaxLevelOfGradePcClassDic.Remove(pcClassId);

			return;
		}

		int maxLevel = GM2DefineValue.GetMaxClassLevel(pcClassData.Grade);
		if (pcClassData.Level < maxLevel)
		{
			if (mMaxLevelOfGradePcClassDic.ContainsKey(pcClassId))
				mMaxLevelOfGradePcClassDic.Remove(pcClassId);

			return;
		}

		PC_Class_Level_Up_Data tableData = M2TableDB.PC_Class_Level_Up.GetDataByLEVEL(pcClassData.Level);
		if (pcClassData.Exp < tableData.REQUIRE_EXP)
		{
			if (mMaxLevelOfGradePcClassDic.ContainsKey(pcClassId))
				mMaxLevelOfGradePcClassDic.Remove(pcClassId);

			return;
		}
		
		PC_Class_Data pcClassTableData = M2TableDB.PC_Class.GetDataByID(pcClassId);
	
		// An existing entry is kept unchanged, so the indicator is requested only when a class
		// newly qualifies.
		if (mMaxLevelOfGradePcClassDic.ContainsKey(pcClassId))
			return;

		PC_Class_Grade_Up_Data gradeUpTableData = M2TableDB.PC_Class_Grade_Up.GetDataByCLASS_TYPE(pcClassTableData.CLASS_TYPE);
		// The cost is indexed by grade minus one, so grade 1 reads element 0.
		mMaxLevelOfGradePcClassDic.Add(pcClassId, gradeUpTableData.GRADE_UP_COST_G[pcClassData.Grade-1]);

		if(GameManager.Instance != null)
			IndicatorMgr.Instance.AddUpdateIndicatorType(INDICATOR_UPDATE_TYPE.CHARACTER);
	}

	/// <summary>
	/// Requires the local player's own data and permission from GClassHelper. With costCheck, it
	/// also needs enough rubit for the GRADE_UP_COST_G entry and enough grade-up stones.
	/// </summary>
	public bool IsGradeUpPcClassByClassId(int classId, bool costCheck = true)
	{
		if (!IsMine())
			return false;

		PcClassData pcClassData = GetPcClassDataByClassId(classId);

		if (!GClassHelper.UseClassGradeUp(ConvertPcClassIdToClassDbId(classId), BaseClassEnum.PCCLASS))
			return false;

		PC_Class_Data pcClassTableData = M2TableDB.PC_Class.GetDataByID(pcClassData.ClassId);
		M2Int[] costs = M2TableDB.PC_Class_Grade_Up.GetDataByCLASS_TYPE(pcClassTableData.CLASS_TYPE).GRADE_UP_COST_G;
		int costGold = 0;
		// If the cost array is shorter than Grade, costGold stays 0. For example, grade 4 with
		// three costs leaves it at 0.
		if (costs.Length >= pcClassData.Grade)
			costGold = costs[pcClassData.Grade - 1];

		if (costCheck)
		{
			if (!this.IsEnoughAsset(ItemCategory.RUBIT, costGold))
				return false;
		}

		// 잠재력 스톤 체크
		PC_Class_Data tableData = M2TableDB.PC_Class.GetDataByID(pcClassData.ClassId);
		PC_Class_Grade_Up_Data gradeUpTableData = M2TableDB.PC_Class_Grade_Up.GetDataByCLASS_TYPE(tableData.CLASS_TYPE);
		Item_Data requireItem = M2TableDB.Item.GetDataByNAME(gradeUpTableData.GRADE_UP_STONE_G[pcClassData.Grade - 1]);
		int requireItemCount = gradeUpTableData.GRADE_UP_STONE_COUNT_G[pcClassData.Grade - 1];
		int itemHaveCount = GetAsset(requireItem.ID);
		// The stone lookups run regardless of costCheck, but the stone count is enforced only when
		// costCheck is true.
		if (costCheck && requireItemCount > itemHaveCount)
			return false;

		return true;
	}

	/// <summary>
	/// Needs the REBIRTH content unlocked, the local player's own data and permission from
	/// GClassHelper. Rubit is checked only with costCheck, while the rebirth book count is checked
	/// in every case.
	/// </summary>
	public bool IsRebirthPcClassByClassId(int classId, bool costCheck = true)
	{
		if(GContentLockHelper.GetContentsLockType(ContentsLock.REBIRTH) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
			return false;

		if (!IsMine())
			return false;

		PcClassData pcClassData = GetPcClassDataByClassId(classId);

		if (!GClassHelper.UseClassRebirth(ConvertPcClassIdToClassDbId(classId), BaseClassEnum.PCCLASS))
			return false;

		PC_Class_Data pcClassTableData = M2TableDB.PC_Class.GetDataByID(pcClassData.ClassId);
		int costRubit = pcClassTableData.REBIRTH_RUBIT_COST;
		if (costCheck)
		{
			if (!this.IsEnoughAsset(ItemCategory.RUBIT, costRubit))
				return false;
		}

		// 윤회의 서 체크
		PC_Class_Acquire_Data requireClassData = M2TableDB.PC_Class_Acquire.GetDataByCLASS(pcClassTableData.CLASS);
		Item_Data requireItem = M2TableDB.Item.GetDataByNAME(requireClassData.REQUIRE_ITEM);
		// The required book count grows with the class's rebirth count, as given by
		// GetRebirthPcClassBookCount.
		int requireItemCount = GetRebirthPcClassBookCount(classId);
		int itemHaveCount = Player.Instance.GetAsset(requireItem.ID);
		if (requireItemCount > itemHaveCount)
			return false;

		return true;
	}
	
	/// <summary>
	/// Returns BOOK_COST_[rebirthCount], or 0 when the array is empty or too short. For example, a
	/// length of 3 gives element 1 for one rebirth and 0 for three rebirths.
	/// </summary>
	public int GetRebirthPcClassBookCount(int classId)
	{
		PcClassData pcClassData = GetPcClassDataByClassId(classId);
		PC_Class_Data pcClassTableData = M2TableDB.PC_Class.GetDataByID(pcClassData.ClassId);

		string rebirthNameToTableClass = pcClassTableData.REBIRTH_BOOK_COST;
		PC_Class_Rebirth_Book_Cost_Data rebirthBookCostTableData = M2TableDB.PC_Class_Rebirth_Book_Cost.GetDataByNAME(rebirthNameToTableClass);

		int rebirthCount = pcClassData.GetRebirthCount();

		if (rebirthBookCostTableData.BOOK_COST_.Length <= 0 ||
			rebirthBookCostTableData.BOOK_COST_.Length <= rebirthCount)
			return 0;
		
		return rebirthBookCostTableData.BOOK_COST_[rebirthCount];
	}	

	/// <summary>
	/// Scans only cached max-level classes, optionally skipping the deck's main class, and returns
	/// at the first class that passes IsGradeUpNpc and, if asked, has its cached rubit cost
	/// covered.
	/// </summary>
	public bool HasCanGradeUpPcClass(bool checkRubit, bool ignoreCurrentClassId = false)
	{
		int targetDeckMainPcClassId = mPcData.GetDeckMainPcClassID();

		foreach (var item in mMaxLevelOfGradePcClassDic)
		{
			if (ignoreCurrentClassId)
			{
				if (item.Key == targetDeckMainPcClassId)
					continue;
			}

			if (!IsGradeUpNpc(item.Key, true))
				continue;

			if (checkRubit)
			{
				if (!IsEnoughAsset(ItemCategory.RUBIT, item.Value))
					continue;
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns 0 both when the class is not owned and when its stored entry is null.
	/// </summary>
	public M2Int64 ConvertPcClassIdToClassDbId(int classId)
	{
		PcClassData data = null;
		if(!PcClassDic.TryGetValue(classId, out data))
			return 0;

		return (data != null) ? data.DbId : 0;
	}

	/// <summary>
	/// Reverse lookup through mPcData.PcClassDbIdDic, returning 0 when the db id is unknown.
	/// </summary>
	public int ConvertPcClassDbIdToClassId(M2Int64 DbId)
	{
		M2Int resultClassId = 0;
		if(!mPcData.PcClassDbIdDic.TryGetValue(DbId, out resultClassId))
			return 0;

		return resultClassId;
	}

	public DateTime PhoneNumberRewardRecvTime { get; private set; }
	public void SetPhoneNumberUserData(DateTime updateTime)
	{
		PhoneNumberRewardRecvTime = updateTime;
	}

	/// <summary>
	/// Null when no event is active; otherwise the table entry for the id chosen by
	/// GetActivePhoneNumberEventId.
	/// </summary>
	public ICPhoneNumberEventInfo PhoneNumberEventInfo
	{
		get 
		{
			int id = GetActivePhoneNumberEventId();
			if (id != 0)
				return TableDataMgr.Instance.PhoneNumberEventTable[id];

			return null;
		}
	}

	/// <summary>
	/// Returns the first event in table iteration order whose window strictly contains now, so both
	/// boundary instants count as outside. 0 means no event is active.
	/// </summary>
	public int GetActivePhoneNumberEventId()
	{
		DateTime now = TimeUtil.GetCurrentDateTime();

		foreach (var item in TableDataMgr.Instance.PhoneNumberEventTable)
		{
			if (now > item.Value.StartTime && now < item.Value.EndTime)
				return item.Key;
		}

		return 0;
	}

	/// <summary>
	/// Hidden when PatchConfig.IsApproval is set, when the content is locked, or when no event is
	/// active.
	/// </summary>
	public bool IsPhoneNumberEventVisible()
	{
		if (PatchConfig.IsApproval)
		{
			return false;
		}

		if (GContentLockHelper.GetContentsLockType(ContentsLock.PHONE_NUM_RECEIVE) != GContentLockHelper.CONTENTS_LOCK_STATE.UNLOCK)
		{
			return false;
		}

		if (GetActivePhoneNumberEventId() == 0)
			return false;

		return true;
	}

	/// <summary>
	/// A receipt before the event start allows the reward, and one after the end never does. Inside
	/// the window, only auto-reset events allow it again, when GetMonthDifference between local now
	/// and the local receipt time is positive.
	/// </summary>
	public bool CanReceivePhoneNumberReward()
	{
		ICPhoneNumberEventInfo eventInfo = this.PhoneNumberEventInfo;
		if (eventInfo == null)
			return false;

		if (PhoneNumberRewardRecvTime < eventInfo.StartTime)
			return true;

		if (PhoneNumberRewardRecvTime > eventInfo.EndTime)
			return false;

		if (eventInfo.IsAutoReset)
		{
			DateTime now = TimeUtil.GetCurrentDateTime().ToLocalTime();
			DateTime target = PhoneNumberRewardRecvTime.ToLocalTime();

			if (TimeUtil.GetMonthDifference(now, target) > 0)
				return true;
		}

		return false;
	}

	public UIChattingTabType LastChattingTabType
	{
		get
		{
			// The getter can overwrite the stored tab, so after a fallback, later reads return
			// ALL_TAB. BEN_TAB always falls back. OUTPOST_TAB falls back only when WorldMgr exists
			// and the current town is not an outpost.
			if (mLastChattingTabType == UIChattingTabType.BEN_TAB)
			{
				mLastChattingTabType = UIChattingTabType.ALL_TAB;
			}
			else if (mLastChattingTabType == UIChattingTabType.OUTPOST_TAB)
			{
				if (WorldMgr.Instance != null)
				{
					if (WorldMgr.Instance.CurrentTownType != TownType.Outpost)
						mLastChattingTabType = UIChattingTabType.ALL_TAB;
				}		
			}
			else if (mLastChattingTabType == UIChattingTabType.GUILD_TAB)
			{
				// The guild tab is kept only for players in a guild at MEMBER position or above.
				if (this.GuildId <= 0|| this.GuildPosition < GuildPosition.MEMBER)
					mLastChattingTabType = UIChattingTabType.ALL_TAB;
			}
			return mLastChattingTabType;
		}
		set
		{
			mLastChattingTabType = value;
		}
	}
	/// <summary>
	/// Always returns true with target set to DateTime.MinValue.
	/// </summary>
	public bool TryLoadLastRefreshDailyQuestTime(out DateTime target)
	{
		target = DateTime.MinValue;

		return true;
	}

	/// <summary>
	/// Writes the time as its DateTime.ToBinary 64-bit value, and FileMode.Create truncates any
	/// existing file. Errors while writing are caught and dropped, but a failure opening the stream
	/// is outside the try.
	/// </summary>
	public void SaveLastRefreshDailyQuestTime(DateTime data)
	{
		string path = GetSaveUserFilePath("LastRefreshDailyQuestTime", null);
		using (FileStream fs = new FileStream(path, FileMode.Create))
		{
			try
			{
				BinaryWriter writer = new BinaryWriter(fs);
				writer.Write(data.ToBinary());

				writer.Flush();
			}
			catch (System.Exception)
			{
			}
			finally
			{
				fs.Close();
			}
		}
	}

	public bool TryLoadLastRefreshAchievementTime(out DateTime target)
	{
		target = DateTime.MinValue;

		return true;
	}

	/// <summary>
	/// Same format and error handling as SaveLastRefreshDailyQuestTime, written under a different
	/// file key.
	/// </summary>
	public void SaveLastRefreshAchievementTime(DateTime data)
	{
		string path = GetSaveUserFilePath("LastRefreshAchievementTime", null);
		using (FileStream fs = new FileStream(path, FileMode.Create))
		{
			try
			{
				BinaryWriter writer = new BinaryWriter(fs);
				writer.Write(data.ToBinary());

				writer.Flush();
			}
			catch (System.Exception)
			{
			}
			finally
			{
				fs.Close();
			}
		}
	}

	public M2Int TotalConnectMinute { get { return mPcData.TotalConnectMinute; } }
	public M2Int TotalConnectLastRewardIndex { get { return mPcData.TotalConnectLastRewardIndex; } }
	public DateTime DailyAndRandomQuestResetTime { get { return mPcData.DailyAndRandomResetTime; } }
	public M2Int QuestSequenceId { get { return mPcData.QuestSequenceId; } }

	/// <summary>
	/// True when any reward from TotalConnectLastRewardIndex onward has a threshold strictly below
	/// the minutes connected. For example, index 1 with thresholds [10, 30, 60] and 45 minutes
	/// finds 30 &lt; 45 and returns true.
	/// </summary>
	public bool HasDailyTimeReward()
	{
		ConnectionTimeBonusItem[] timeRewardData = GQuestHelper.GetConnectionTimeBonusRewards();
		if (timeRewardData == null)
			return false;

		for (int i = TotalConnectLastRewardIndex; i < timeRewardData.Length; ++i)
		{
			if (timeRewardData[i].ConnectionTimeMin < TotalConnectMinute)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Sets the reset time and the sequence id together.
	/// </summary>
	public void UpdateDailyAnsRandomQuestResetData(DateTime resetTime, int sequenceId)
	{
		mPcData.DailyAndRandomResetTime = resetTime;
		mPcData.QuestSequenceId = sequenceId;
	}

	public void UpdateQuestSequenceId(int sequenceId)
	{
		mPcData.QuestSequenceId = sequenceId;
	}

	/// <summary>
	/// Routes by quest type to the daily, story or random store, and returns null for any other
	/// type.
	/// </summary>
	public QuestData GetQuestDataByQuestType(QuestType questType, int questId)
	{
		switch (questType)
		{
			case QuestType.CONDITION_COUNT:
			case QuestType.CONDITION_TIME:
			case QuestType.RANDOM_DAILY:
			case QuestType.OUTPOST:
				return GetDailyQuestData(questType, questId);
			case QuestType.ADVENTURE:
			case QuestType.STORY:
				return GetStoryQuestData(questType, questId);
			case QuestType.RANDOM:
				return GetRandomQuestData(questId);
			default:
				return null;
		}
	}

	public M2Int RandomQuestClearCount { get { return mPcData.RandomQuestClearCount; } }
	public M2Int RandomQuestRefreshCount { get { return mPcData.RandomQuestRefreshCount; } }

	/// <summary>
	/// Replaces the whole dictionary. A null list leaves it untouched, and for a repeated id the
	/// first entry is kept and an error is logged.
	/// </summary>
	public void SetFullRandomQuestDic(List<SimpleRandomQuestData> randomQuestList)
	{
		if (randomQuestList != null)
		{
			mPcData.RandomQuestDic.Clear();
			for (int i = 0; i < randomQuestList.Count; ++i)
			{
				if (mPcData.RandomQuestDic.ContainsKey(randomQuestList[i].Id))
				{
					Debug.LogErrorFormat("Already has quest. QuestId : {0}", randomQuestList[i].Id);
					continue;
				}

				QuestRandomData QuestData = new QuestRandomData(randomQuestList[i]);
				mPcData.RandomQuestDic.Add(QuestData.Id, QuestData);
			}
		}
	}

	/// <summary>
	/// Overwrites entries by id, after clearing first when refresh is true. A later item with the
	/// same id replaces the earlier one, and every earlier item sharing an index or id is logged. A
	/// null list changes nothing.
	/// </summary>
	public void UpdateRandomQuestDic(List<SimpleRandomQuestData> randomQuestList, bool refresh)
	{
		if (randomQuestList != null)
		{
			if (refresh)
				mPcData.RandomQuestDic.Clear();

			for (int i = 0; i < randomQuestList.Count; ++i)
			{
				QuestRandomData QuestData = new QuestRandomData(randomQuestList[i]);
				mPcData.RandomQuestDic[QuestData.Id] = QuestData;

				for (int j = 0; j < i; j++)
				{
					if (randomQuestList[j].Index == QuestData.Index || randomQuestList[j].Id == QuestData.Id)
					{
						Debug.LogErrorFormat("동일한 랜덤퀘스트 Index나 ID가 존재합니다. PcName : {0} Id : {1}, Index : {2}", this.Name, QuestData.Id, QuestData.Index);
					}
				}
			}
		}
	}

	public void UpdateRandomQuestCount(int clearCount, int refreshCount)
	{
		mPcData.RandomQuestClearCount = clearCount;
		mPcData.RandomQuestRefreshCount = refreshCount;
	}

	public List<ISortableQuestData> GetRandomQuestDataList()
	{
		// Returns a new list, so callers can add or remove items without touching the dictionary,
		// but the quest objects themselves are shared.
		List<ISortableQuestData> list = new List<ISortableQuestData>();

		List<QuestRandomData> data = mPcData.RandomQuestDic.List;
		for (int i = 0; i < data.Count; ++i)
			list.Add(data[i]);

		return list;
	}

	/// <summary>
	/// Returns null when the id is absent.
	/// </summary>
	public QuestRandomData GetRandomQuestData(int questTableId)
	{
		QuestRandomData data = null;
		mPcData.RandomQuestDic.TryGetValue(questTableId, out data);

		return data;
	}

	public bool VerifyRandomQuestData(int questTableId)
	{
		return mPcData.RandomQuestDic.ContainsKey(questTableId);
	}

	/// <summary>
	/// Uses the indexer directly. The callers below pass only keys taken from the dictionary
	/// itself.
	/// </summary>
	public bool IsCompleteRandomQuest(int questTableId)
	{
		QuestRandomData data = mPcData.RandomQuestDic[questTableId];
		return data.Complete;
	}

	/// <summary>
	/// Returns 0 when the quest is absent.
	/// </summary>
	public int GetRandomQuestStageTableId(int questTableId)
	{
		QuestRandomData data = null;
		if (mPcData.RandomQuestDic.TryGetValue(questTableId, out data))
		{
			return data.GetStageId();
		}

		return 0;
	}

	/// <summary>
	/// True when any completed quest still has its reward unclaimed.
	/// </summary>
	public bool HasCompleteRandomQuest()
	{
		foreach (var item in mPcData.RandomQuestDic)
		{
			if (IsCompleteRandomQuest(item.Key))
			{
				if (item.Value.ReceiveReward == false)
					return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Sets id to the first completed, unclaimed quest in iteration order, or leaves it at 0 and
	/// returns false when none exists.
	/// </summary>
	public bool SetCompleteRandomQuestId(out int id)
	{
		id = 0;
		foreach (var item in mPcData.RandomQuestDic)
		{
			if (IsCompleteRandomQuest(item.Key))
			{
				if (item.Value.ReceiveReward == false)
				{
					id = item.Key;
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Any held random quest counts, completed ones included.
	/// </summary>
	public bool HasProgressRandomQuest()
	{
		return mPcData.RandomQuestDic.Count > 0;
	}

	// 인디케이터에 사용하기 위해 섬네일 퀘스트 타입, 퀘스트 ID로 리스트를 만듭니다.
	public List<KeyHoldList<QuestType, int>.Pair> GetCompleteRandomQuestIdList()
	{
		// Only quests that are complete and whose reward has not been received are listed, each
		// tagged as QuestType.RANDOM.
		List<KeyHoldList<QuestType, int>.Pair> list = new List<KeyHoldList<QuestType, int>.Pair>();

		foreach (var item in mPcData.RandomQuestDic)
		{
			if (item.Value.ReceiveReward == false)
			{
				if (IsCompleteRandomQuest(item.Key))
					list.Add(QuestType.RANDOM, item.Key);
			}
		}

		return list;
	}

	/// <summary>
	/// Both paths return resultId, so 0 means no completed, unclaimed quest was found.
	/// </summary>
	public int GetCompleteRandomQuestId()
	{
		int resultId = 0;
		if (SetCompleteRandomQuestId(out resultId))
			return resultId;

		return resultId;
	}
}
