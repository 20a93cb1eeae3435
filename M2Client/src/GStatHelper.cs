/*
 * Static helpers that turn game table rows and player data into stat display text, unit stat
 * blocks and combat-power numbers. Combat power is built from class base power, skill power, guild
 * skill power, item power, item set power and class level power, each looked up through M2TableDB
 * and added by CombatPowerFunction.GetTotalCombatPower. Skill power and the skill-list filters
 * share IsSkillAvailableInStage to decide whether a skill counts in a stage. The class keeps no
 * state of its own; results depend on the arguments, the tables and the Player, HostPlayer and
 * User singletons read by the guild skill and honor title methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SytaVia;
using M2Client;
using UnityEngine;
using M2;
using EquipItem = M2Client.EquipItem;
using PcClassData = M2Client.PcClassData;
using BaseClassData = M2Client.BaseClassData;

public static class GStatHelper
{
	/// <summary>
	/// Looks up the stat row by ID and passes it to the row overload; isMainStat2 picks the row's
	/// STAT2 column instead of STAT.
	/// </summary>
	public static string GetStatTypeString(int statTableId, bool isMainStat2 = false)
	{
		Item_Stat_Data data = M2TableDB.Item_Stat.GetDataByID(statTableId);
		return GetStatTypeString(data, isMainStat2);
	}
	
	public static string GetStatTypeString(Item_Stat_Data data, bool isMainStat2 = false)
	{
		return GetStatTypeString(isMainStat2 ? data.STAT2 : data.STAT);
	}

	public static string GetStatTypeString(string type)
	{
		// The stat code is appended to a fixed prefix, e.g. ATK gives CODE_COMMON_TEXT_STAT_ATK,
		// and that key is resolved in the UI string table.
		var key = string.Format("CODE_COMMON_TEXT_STAT_{0}", type);
		return M2Util.OutputString(key, StringType.UI, true);
	}
	
	public static string GetStatTypeString(StatType type)
	{
		// Formatting an enum with {0} yields its member name, so this builds the same key as the
		// string overload for the matching code.
		var key = string.Format("CODE_COMMON_TEXT_STAT_{0}", type);
		return M2Util.OutputString(key, StringType.UI, true);
	}
	
	#region 전투력 계산 함수


	/// <summary>
	/// Returns the reciprocal of the grade row's ADJUST_ATK_SPEED, floored at 1, so the result is
	/// at most 1: a value of 4 gives 0.25, and 0 or less gives 1. The row is chosen by GRADE only;
	/// level takes no part in the match.
	/// </summary>
	public static float GetPcAdjustAttakSpeed(int classId, int level, int grade)
	{
		PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(classId);
		
		List<PC_Class_Stat_Data> statList = M2TableDB.PC_Class_Stat.SelectByCLASS(classData.CLASS);
		
		// Find returns the first row with the requested grade, or null when none exists.
		PC_Class_Stat_Data statData = statList.Find(x => { return x.GRADE == grade; });
		if (statData == null)
		{
			Debug.LogErrorFormat("PcClass stat data is null.(Class : {0}, Grade : {1})", classData.CLASS, grade);
			// A missing grade row is logged and answered with 0.01 instead of a division.
			return 0.01f;
		}
		return 1f / Mathf.Max(1, statData.ADJUST_ATK_SPEED );
	}
	
	/// <summary>
	/// Same reciprocal as the PC version, but the NPC stat row is the first one whose LEVEL_MIN to
	/// LEVEL_MAX range contains level.
	/// </summary>
	public static float GetNpcAdjustAttakSpeed(int classId, int level, int baseGrade)
	{
		NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(classId);
		
		List<NPC_Class_Stat_Data> statList = M2TableDB.NPC_Class_Stat.SelectByNAME(classData.STAT);
		
		NPC_Class_Stat_Data statData = statList.Find(x => { return x.LEVEL_MIN <= level && x.LEVEL_MAX >= level; });
		if (statData == null)
		{
			Debug.LogErrorFormat("Npc stat data is null.(Class : {0}, Level : {1}, BaseGrade : {2})", classData.CLASS, level, baseGrade);
			return 0.01f;
		}
		return 1f / Mathf.Max(1, statData.ADJUST_ATK_SPEED);
	}
	
	/// <summary>
	/// Builds an environment object's stat block from its stat group row; when the group name has
	/// no row, the stats stay as created by new UnitStat(0).
	/// </summary>
	public static UnitStat GetEnvironmentStat(Env_Object_Data envData)
	{
		var target = new UnitStat(0);
		
		var statData = M2TableDB.Env_Object_Stat_Group.GetDataByNAME(envData.STAT_GROUP);
		if( statData != null )
		{
			target.MAX_HP = statData.MAX_HP;
			// Current HP starts at maximum.
			target.CUR_HP = target.MAX_HP;
			target.ATK = statData.ATK;
			// The table delay is divided by 1000, so 1500 becomes 1.5.
			target.ATK_DELAY = statData.ATK_DELAY / 1000f;
			target.DEF = statData.DEF;
			target.CRI = statData.CRI;
			target.CRI_DMG_RATE = statData.CRI_DMG_RATE;
			target.CRI_RESISTANCE = statData.CRI_RESISTANCE;
			target.EVA = statData.EVA;
			target.PARRY = statData.PARRY;
			target.BLK = statData.BLK;
			target.ACC = statData.ACC;
			target.RESISTANCE = statData.RESISTANCE;
			target.ATK_SPEED = statData.ATK_SPEED;
		}
	
		return target;
	}
	
	// 튜토리얼 캐릭터 스텟 얻기
	public static UnitStat GetTutorialCharacterStat(Tutorial_Character_Data data)
	{
		// Copies the tutorial character's table columns one for one into a fresh stat block with
		// current HP set to maximum; stats not listed here keep their initial values.
		var Stat = new UnitStat(0);
				
		Stat.MAX_HP = data.MAX_HP;
		Stat.CUR_HP = Stat.MAX_HP;
		Stat.ATK = data.ATK;
		Stat.ACC = data.ACC;
		Stat.SKILL_ACC = data.SKILL_ACC;
		Stat.CRI = data.CRI;
		Stat.CRI_DMG_RATE = data.CRI_DMG_RATE;
		Stat.CRI_RESISTANCE = data.CRI_RESISTANCE;
		Stat.DEF = data.DEF;
		Stat.DEF_PENETRATION = data.DEF_PENETRATION;
		Stat.PARRY = data.PARRY;
		Stat.BLK = data.BLK;
		Stat.EVA = data.EVA;
		Stat.RESISTANCE = data.RESISTANCE;
		Stat.ATK_SPEED = data.ATK_SPEED;
		Stat.MV_SPEED = data.MV_SPEED;
		
		return Stat;
	}
	
	/// <summary>
	/// Adds value to the field named by statType, so repeated calls accumulate and a negative value
	/// lowers the stat. Types with no case here, such as the skill-rate types, leave target
	/// unchanged.
	/// </summary>
	static void SetStat(UnitStat target, StatType statType, int value)
	{
		switch (statType)
		{
		case StatType.MAX_HP:
			target.MAX_HP = target.MAX_HP + value;
			break;
		case StatType.ATK:
			target.ATK = target.ATK + value;
			break;
		case StatType.DEF:
			target.DEF = target.DEF + value;
			break;
		case StatType.DEF_PENETRATION:
			target.DEF_PENETRATION = target.DEF_PENETRATION + value;
			break;
		case StatType.CRI:
			target.CRI = target.CRI + value;
			break;
		case StatType.CRI_DMG_RATE:
			target.CRI_DMG_RATE = target.CRI_DMG_RATE + value;
			break;
		case StatType.CRI_RESISTANCE:
			target.CRI_RESISTANCE = target.CRI_RESISTANCE + value;
			break;
		case StatType.EVA:
			target.EVA = target.EVA + value;
			break;
		case StatType.PARRY:
			target.PARRY = target.PARRY + value;
			break;
		case StatType.BLK:
			target.BLK = target.BLK + value;
			break;
		case StatType.ACC:
			target.ACC = target.ACC + value;
			break;
		case StatType.RESISTANCE:
			target.RESISTANCE = target.RESISTANCE + value;
			break;
		case StatType.ATK_SPEED:
			target.ATK_SPEED = target.ATK_SPEED + value;
			break;
		case StatType.MV_SPEED:
			target.MV_SPEED = target.MV_SPEED + value;
			break;
		case StatType.MAX_RUNE:
			target.MAX_RUNE = target.MAX_RUNE + value;
			break;
		case StatType.TREASURE_CHEST:
			target.TREASURE_CHEST = target.TREASURE_CHEST + value;
			break;
		case StatType.HP_REGEN:
			target.HP_REGEN = target.HP_REGEN + value;
			break;
		case StatType.INCREASE_FOOD_GATHERING:
			target.INCREASE_FOOD_GATHERING = target.INCREASE_FOOD_GATHERING + value;
			break;
		case StatType.INCREASE_RESOURCE_GATHERING:
			target.INCREASE_RESOURCE_GATHERING = target.INCREASE_RESOURCE_GATHERING + value;
			break;
		case StatType.FOOD_GATHERING_SPEED:
			target.FOOD_GATHERING_SPEED = target.FOOD_GATHERING_SPEED + value;
			break;
		case StatType.RESOURCE_GATHERING_SPEED:
			target.RESOURCE_GATHERING_SPEED = target.RESOURCE_GATHERING_SPEED + value;
			break;
		case StatType.NO_DEF_RATE:
			target.NO_DEF_RATE = target.NO_DEF_RATE + value;
			break;
		case StatType.NO_DEF_RATE_RESISTANCE:
			target.NO_DEF_RATE_RESISTANCE = target.NO_DEF_RATE_RESISTANCE + value;
			break;
		case StatType.SKILL_ACC:
			target.SKILL_ACC = target.SKILL_ACC + value;
			break;
		case StatType.HATE_RATE:
			target.HATE_RATE = target.HATE_RATE + value;
			break;
		case StatType.PVP_ATK:
			target.PVP_ATK = target.PVP_ATK + value;
			break;
		case StatType.PVP_DEF:
			target.PVP_DEF = target.PVP_DEF + value;
			break;
		case StatType.TOWNBATTLE_ATK:
			target.TOWNBATTLE_ATK = target.TOWNBATTLE_ATK + value;
			break;
		case StatType.TOWNBATTLE_DEF:
			target.TOWNBATTLE_DEF = target.TOWNBATTLE_DEF + value;
			break;
		}
	}

	/// <summary>
	/// Returns false for every stat type.
	/// </summary>
	public static bool IsExceptPercentageStat(StatType type)
	{
		return false;
	}
	
	/// <summary>
	/// True only for the three skill-rate types and the two gathering-increase types; every other
	/// type gives false.
	/// </summary>
	public static bool IsExceptPointStat(StatType type)
	{
		switch (type)
		{
		case StatType.SIGNATURE_SKILL_RATE:
		case StatType.BURST_SKILL_RATE:
		case StatType.TRANCE_SKILL_RATE:
		case StatType.INCREASE_FOOD_GATHERING:
		case StatType.INCREASE_RESOURCE_GATHERING:
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Counts equipped pieces per set table ID for the given item DB IDs. IDs not found in Equips
	/// and items whose set ID is 0 or less are skipped; two pieces of one set map that set to 2.
	/// Returns null, not an empty dictionary, when the player has no Equips.
	/// </summary>
	public static Dictionary<int, int> GetSetTableIdDic(BasePlayer playerData, M2Int64[] itemDbIds)
	{
		if (playerData.Equips == null)
			return null;
		
		Dictionary<int, int> setSetItemTable = new Dictionary<int, int>();
		foreach (M2Int64 item in itemDbIds)
		{
			EquipItem equipItem = null;
			if (playerData.Equips.TryGetValue(item, out equipItem) == false)
				continue;
			
			int setGroupTableId = (int)equipItem.ItemSetTableId;
			if (setGroupTableId > 0 )
			{
				if (setSetItemTable.ContainsKey(setGroupTableId))
				{
					setSetItemTable[setGroupTableId]++;
				}
				else
				{
					setSetItemTable.Add(setGroupTableId, 1);
				}
			}
		}
		
		return setSetItemTable;
	}
	
	/// <summary>
	/// Fills dic with, for each set ID in SetInfo, the highest BOOST_ITEM_SET_LEVEL among the given
	/// equipped items whose boost skill is the same skill as the set's SKILL. dic is cleared first,
	/// so it ends empty when Equips is null, itemDbIds is null or nothing matches; SetInfo is only
	/// read.
	/// </summary>
	public static void GetSetTableLevelDic(BasePlayer playerData, M2Int64[] itemDbIds, ref List<M2Int> SetInfo, ref Dictionary<M2Int, int> dic)
	{
		dic.Clear();
		if (playerData.Equips == null)
			return;
		
		if (itemDbIds != null)
		{
			for (int i = 0; i < itemDbIds.Length; i++)
			{
				EquipItem equipItem = null;
				if (playerData.Equips.TryGetValue(itemDbIds[i], out equipItem) == false)
					continue;
				
				Item_Data item_table_data = M2TableDB.Item.GetDataByID((int)equipItem.ItemTableId);
				if (item_table_data == null)
					continue;
				else
				{
					// An item with no boost set name cannot match any set, so it is skipped before
					// the skill lookup.
					if (StringExt.IsNullOrEmtpyOrZero(item_table_data.BOOST_ITEM_SET))
						continue;
				}
				
				Skill_Data item_use_Skill_table_data = M2TableDB.Skill.GetDataByNAME(item_table_data.BOOST_ITEM_SET);
				
				if (item_use_Skill_table_data == null)
					continue;
				
				// Each item is compared with every set, so one item can set the level of several
				// sets that use the same skill.
				for (int setCount = 0; setCount < SetInfo.Count; setCount++)
				{
					Item_Set_Data set_table_data = M2TableDB.Item_Set.GetDataByID(SetInfo[setCount]);
					if (set_table_data == null)
						continue;
					
					Skill_Data set_table_data_use_skill_table_data = M2TableDB.Skill.GetDataByNAME(set_table_data.SKILL);
					
					if (set_table_data_use_skill_table_data == null)
						continue;
					
					// 동일한 스킬이 나오면
					if (item_use_Skill_table_data.ID == set_table_data_use_skill_table_data.ID)
					{
						// The first match stores the item's level and later matches replace it
						// only when higher; items at levels 2, 5 and 3 leave 5.
						if (dic.ContainsKey(set_table_data.ID) == false)
						{
							dic.Add(set_table_data.ID, item_table_data.BOOST_ITEM_SET_LEVEL);
						}
						else
						{
							// 기존 저장된 레벨 보다 높으면
							if (dic[set_table_data.ID] < item_table_data.BOOST_ITEM_SET_LEVEL)
							{
								dic[set_table_data.ID] = item_table_data.BOOST_ITEM_SET_LEVEL;
							}
						}
					}
				}
			}
		}
	}
	
	// 외부에서 세트가 입혀있는 경우 확인.
	public static Dictionary<int, int> GetSetTableIdDic(EquipItem[] equipDatas)
	{
		// Counts set pieces in an equip array, skipping null slots and set IDs of 0 or less; a
		// null array yields an empty dictionary rather than null.
		Dictionary<int, int> setSetItemTable = new Dictionary<int, int>();
		
		if (equipDatas != null)
		{
			foreach (EquipItem equipItem in equipDatas)
			{
				if (equipItem == null)
					continue;

				int setGroupTableId = (int)equipItem.ItemSetTableId;
				if (setGroupTableId > 0 )
				{
					if (setSetItemTable.ContainsKey(setGroupTableId))
					{
						setSetItemTable[setGroupTableId]++;
					}
					else
					{
						setSetItemTable.Add(setGroupTableId, 1);
					}
				}
			}
		}
		
		return setSetItemTable;
	}
	
	/// <summary>
	/// Number of complete sets the worn pieces form: 5 pieces with 2 required gives 2, 1 piece
	/// gives 0. A count or requirement of 0 or less gives 0, which also keeps the division from
	/// running on zero.
	/// </summary>
	public static int GetOverlapCount(int target, int comparison)
	{
		if (target <= 0 || comparison <= 0)
			return 0;
		
		return target / comparison;
	}
	
	/// <summary>
	/// Sums main-stat power and each sub-stat's power for one item, reading the per-grade columns
	/// at index Grade - 1, so grade 1 reads index 0. A null item or one with no item table data
	/// counts as 0.
	/// </summary>
	public static int GetItemPower(EquipItem equipData)
	{
		if (equipData == null || equipData.EquipItemData == null) return 0;
		
		int itemPower = 0;

		int gradeIndex = equipData.Grade - 1;

		Item_Stat_Data main_stat_table_data = M2TableDB.Item_Stat.GetDataByID((int)equipData.MainStatTableId);
		if (main_stat_table_data != null)
		{
			// Main power depends on the grade's base and per-level values, the item level and the
			// break-limit count; a missing main stat row adds nothing.
			itemPower += CombatPowerFunction.GetItemMainStatPower(main_stat_table_data.POWER_MAIN_G[gradeIndex], main_stat_table_data.POWER_MAIN_LV_G[gradeIndex], equipData.Level, main_stat_table_data.POWER_BREAK_LIMIT_G[gradeIndex], equipData.BreakLimitCount);
		}
		
		for (int iSubStat = 0; iSubStat < equipData.ItemSubStatInfoList.Count; ++iSubStat)
		{
			ItemSubStatInfo subStat = equipData.ItemSubStatInfoList[iSubStat];
			// Empty sub-stat slots are marked by a null entry or a table ID of 0.
			if (subStat == null || subStat.SubStatTableId == 0) continue;

			Item_Stat_Data sub_stat_table_data = M2TableDB.Item_Stat.GetDataByID(subStat.SubStatTableId);
			
			Item_Grade_Current_Data current_grade_data = M2TableDB.Item_Grade_Current.GetDataByGRADE((int)equipData.Grade);
			
			// SUB_STAT_UP_LV is how many item levels make one sub-stat step; when it is 0 or less
			// the item level itself is used, so the later division yields a single step.
			int subStatUpLevel = (int)current_grade_data.SUB_STAT_UP_LV;
			if (subStatUpLevel <= 0) subStatUpLevel = equipData.Level;
			
			Item_Stat_Up_Data powerUpSubStatData = null;
			int statUpPower = 0;
			// The power-up bonus stays 0 unless the sub stat has a power-up table ID with a
			// matching row.
			if (subStat.PowerUpSubStatTableId > 0)
			{
				powerUpSubStatData = M2TableDB.Item_Stat_Up.GetDataByID(subStat.PowerUpSubStatTableId);
			}
			if (powerUpSubStatData != null)
			{
				statUpPower = powerUpSubStatData.POWER_G[gradeIndex];
			}

			// Sub-stat steps come from integer division: level 12 with SUB_STAT_UP_LV 3 gives 4,
			// and level 13 also gives 4.
			itemPower += CombatPowerFunction.GetItemSubStatPower(sub_stat_table_data.POWER_SUB_G[gradeIndex], sub_stat_table_data.POWER_SUB_LV_G[gradeIndex], equipData.Level / subStatUpLevel, statUpPower);
		}

		return itemPower;
	}
	
	/// <summary>
	/// Groups the array by set ID the same way GetSetTableIdDic does, then adds each set's power
	/// once per complete set formed; a null array gives 0.
	/// </summary>
	public static int GetItemSetPower(EquipItem[] equipDatas)
	{
		int setPower = 0;
		
		if (equipDatas != null)
		{
			var setTableIdDic = new Dictionary<int, int>();
			for (int i = 0; i < equipDatas.Length; i++)
			{
				var equipItem = equipDatas[i];
				if (equipItem == null)
					continue;
				
				int setTableId = (int)equipItem.ItemSetTableId;
				if (setTableId > 0)
				{
					if (setTableIdDic.ContainsKey(setTableId))
					{
						setTableIdDic[setTableId]++;
					}
					else
					{
						setTableIdDic[setTableId] = 1;
					}
				}
			}

			Dictionary<int, int>.Enumerator enumerator = setTableIdDic.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Item_Set_Data setData = M2TableDB.Item_Set.GetDataByID(enumerator.Current.Key);
				// A set row with ID 0 contributes nothing.
				if (setData.ID == 0)
				{
					continue;
				}
				
				int overlapCount = GetOverlapCount(enumerator.Current.Value, setData.REQUIRE_PARTS);
				
				// Example: 6 pieces of a set needing 3 give an overlap of 2, so that set's power
				// is added twice.
				setPower += CombatPowerFunction.GetItemSetPower(setData.POWER_ADJ) * overlapCount;
			}
		}
		
		return setPower;
	}

	/// <summary>
	/// Collects the ON_STATUS stat bonuses of passive skills that apply to the given class profile.
	/// Skills at level 0 or less, pet-targeted skills, party-targeted skills unless
	/// allowPartyTarget is set, skills failing the target condition and skills with a trigger
	/// condition are skipped; a null list gives an empty result.
	/// </summary>
	public static List<AddStatValue> GetPassiveSkillAddStat(List<SkillData> passiveSkills, ClassAttribute attribute, ClassRole classRole, Class _class, Race race, CountStatSet countSet = null, bool allowPartyTarget = false)
	{
		var values = new List<AddStatValue>();
		if (passiveSkills == null)
			return values;
		
		for (int iSkill = 0; iSkill < passiveSkills.Count; iSkill++)
		{
			SkillData skillData = passiveSkills[iSkill];
			if (skillData.SkillLevel <= 0)
				continue;

			// 펫 스탯 변경 스킬이라면 스탯 설정된게 없음
			if (skillData.GetTargetType() == SkillTargetType.Pet)
				continue;
			
			var targetType = skillData.GetTargetType();
			// Friend and Ally targets count as party-wide effects.
			bool target_party = targetType == SkillTargetType.Friend || targetType == SkillTargetType.Ally;
			if (target_party && allowPartyTarget == false)
				continue;
			
			if (GSkillHelper.MeetTargetCondition(skillData, attribute, classRole, _class, race) == false)
				continue;
			
			// Only skills whose passive condition is NONE are always active and counted here.
			bool isPassive = skillData.GetPassiveConditionType() == SkillConditionType.NONE;
			if (isPassive == false)
				continue;
			
			// isStack is true when StackAlways is false; such entries are merged below so only the
			// largest value per key is kept.
			var isStack = skillData.StackAlways == false;
			// A skill holds up to three effect slots; the first NONE slot ends the scan, so slots
			// after it are not read.
			for (int iEffect = 0; iEffect < 3; iEffect++)
			{
				SytaVia.EffectType effectType = skillData.GetEffectKind(iEffect);
				// 첫번째 값이 없다면 더이상 검사하지 않는다.
				if (effectType == SytaVia.EffectType.NONE)
				{
					break;
				}
				// 기본 스탯 효과는 무시한다.
				else if (effectType != SytaVia.EffectType.ON_STATUS)
				{
					continue;
				}
				
				// 추가값은 0이면 무시한다.
				EffectFormulaType formulaType = skillData.GetFormulaType(iEffect);
				if (formulaType == EffectFormulaType.NONE)
				{
					continue;
				}
				
				int value = skillData.GetBaseAmount(iEffect);
				StatType baseStatType = skillData.GetBaseStatType(iEffect);
				StatType targetStatType = skillData.GetTargetStatType(iEffect);
				
				SytaVia.SkillTargetCondition statCondition = skillData.GetStatCondition(iEffect);
				int statConditionTypeIndex = skillData.GetStatConditionTypeIndex(iEffect, statCondition);
				
				SytaVia.SkillTargetCondition countCondition = skillData.GetCountCondition(iEffect);
				int countConditionTypeIndex = skillData.GetCountConditionTypeIndex(iEffect, countCondition);

				int minMember = skillData.GetCountMinMember(iEffect);
				int maxCount = skillData.GetCountMax(iEffect);

				StatValueType statValueType;
				// Percent-based formulas mark the value as a percentage; any other formula is
				// treated as a flat amount.
				if (formulaType == SytaVia.EffectFormulaType.BASE_AMOUNT_PERCENT || formulaType == SytaVia.EffectFormulaType.BASE_BOOST_AMOUNT_PERCENT)
				{
					statValueType = SytaVia.StatValueType.Percent;
				}
				else
				{
					statValueType = SytaVia.StatValueType.None;
				}

				// Count-conditioned effects scale with how many units countSet reports. Example: 5
				// units with a minimum of 2 give multi 2, so a base of 30 becomes 60, or 30 when
				// the max count is 1. Fewer units than the minimum give 0 and the effect is
				// dropped. Without countSet the base amount is used unscaled.
				if (countSet != null && countCondition != SytaVia.SkillTargetCondition.NONE)
				{
					int count = countSet.GetCount(countCondition, countConditionTypeIndex);
					int multi = count / Mathf.Max(minMember, 1);
					
					if (multi == 0)
					{
						continue;
					}
					
					bool hasMax = maxCount > 0;
					if (hasMax)
					{
						multi = Mathf.Min(multi, maxCount);
					}
					
					value = value * multi;
				}
			
				AddStatKey key = new AddStatKey(targetStatType, baseStatType, statValueType
				                                , statCondition, statConditionTypeIndex
				                                , countCondition, countConditionTypeIndex, isStack);

				if (isStack)
				{
					// Keys are matched with AddStatSpecialComparer; a larger new value replaces
					// the earlier entry, and an equal or smaller one is discarded.
					AddStatValue other = values.Find(v => { return AddStatSpecialComparer.CheckEquals(v.Key, key); });
					if (other != null)
					{
						if (value > other.Value)
						{
							values.Remove(other);
						}
						else
						{
							continue;
						}
					}
				}
				
				values.Add(new AddStatValue(key, value));
			}
		}
		return values;
	}

	/// <summary>
	/// Reads class ID, level and rebirth count from the class data for the table-based overload;
	/// null gives 0.
	/// </summary>
	public static int GetPcClassBaseCombatPower(BaseClassData classData)
	{
		if (classData == null) return 0;

		return GetPcClassBaseCombatPower(classData.ClassId, classData.Level, classData.GetRebirthCount());
	}
	
	/// <summary>
	/// Finds the first PC stat row whose level range holds level and passes its power columns to
	/// CombatPowerFunction.GetClassPower. When rebirthCount is positive, the break-limit row adds a
	/// per-grade adjustment read at BASE_GRADE - 1; a missing row is logged and the adjustment
	/// stays 0.
	/// </summary>
	public static int GetPcClassBaseCombatPower(int classTableId, int level, int rebirthCount)
	{
		PC_Class_Data classData = M2TableDB.PC_Class.GetDataByID(classTableId);
		
		List<PC_Class_Stat_Data> statList = M2TableDB.PC_Class_Stat.SelectByCLASS(classData.CLASS);
		
		PC_Class_Stat_Data statData = statList.Find(x => { return x.LEVEL_MIN <= level && x.LEVEL_MAX >= level; });
		if(statData == null)
		{
			Debug.LogErrorFormat("없는 PC_Class_Stat 입니다.");
			return 0;
		}
		
		int power_adj_g = 0;
		if (rebirthCount > 0)
		{
			PC_Class_Power_Break_Limit_Data powerBreakLimitData = M2TableDB.PC_Class_Power_Break_Limit.GetDataByBREAK_LIMIT(rebirthCount);
			if (powerBreakLimitData == null)
			{
				Debug.LogErrorFormat("없는 POWER_BREAK_LIMIT 입니다.");
			}
			else
			{
				power_adj_g = powerBreakLimitData.POWER_ADJ_G[classData.BASE_GRADE - 1];
			}
		}
		
		return CombatPowerFunction.GetClassPower(level, statData.LEVEL_MIN, statData.POWER, statData.POWER_LV, statData.POWER_BREAK_LIMIT, rebirthCount, power_adj_g);
	}
	
	/// <summary>
	/// Reads level power from the Power_Level row named by the class. Levels are clamped to the
	/// table: with 100 entries, level 0 reads index 0 and level 150 reads index 99. A class with no
	/// POWER_LEVEL name gives 0 quietly; an unknown class or an unmatched Power_Level row is logged
	/// and gives 0.
	/// </summary>
	public static int GetPcClassLevelPower(int classTableId, int level)
	{
		PC_Class_Data data = M2TableDB.PC_Class.GetDataByID(classTableId);
		
		if (data.ID > 0)
		{
			if (StringExt.IsNullOrEmtpyOrZero(data.POWER_LEVEL) == false)
			{
				Power_Level_Data powerLevelData = M2TableDB.Power_Level.GetDataByNAME(data.POWER_LEVEL);
				if (powerLevelData.ID > 0)
				{
					int value = Mathf.Clamp(level, 1, powerLevelData.LV.Length) - 1;
					return powerLevelData.LV[value];
				}
			}
			else
			{
				return 0;
			}
		}

		Debug.LogErrorFormat("Invalid Pc Table Id : {0}", classTableId);
		return 0;
	}

	// expectClassLevel 만큼의 전투력을 받는다.
	public static int GetClassSkillCombatPower(BaseClassData classData, StageType stageType, int expectClassLevel = -1)
	{
		// Sums skill power for the class's skills that count in stageType. With expectClassLevel
		// at 0 or below, each learned skill counts at its current level; a positive value projects
		// the skill set to that class level.
		if (classData == null) return 0;
		if (classData.SkillDatas == null) return 0;

		// checkPartialLevel marks a projection below the current level, where current skill levels
		// are not used.
		bool checkLevel = expectClassLevel > 0;
		bool checkPartialLevel = checkLevel && expectClassLevel < classData.Level;

		
		SkillTreeType selectedSkillTree = SkillTreeType.NONE;
		// Only PC classes carry a chosen skill tree; for other classes it stays NONE, so under a
		// projection both tree skill types are skipped for them.
		if (checkLevel)
		{
			if (classData.ClassEnum == BaseClassEnum.PCCLASS)
			{
				selectedSkillTree = ((PcClassData)classData).SkillTreeType;
			}
		}

		int power = 0;
		int finalSkillLevel = 0;
		for (int iSkill = 0; iSkill < classData.SkillDatas.Length; ++iSkill)
		{
			finalSkillLevel = 0;
			M2Client.SkillData skillData = classData.SkillDatas[iSkill];
			if (IsSkillAvailableInStage(skillData.SkillTableData, stageType) == false)
			{
				continue;
			}
			
			if (checkLevel)
			{
				// 시그니처 스킬이라면 레벨에 따라서 스킬이 변하기 때문에 수정해줘야 한다.
				SkillDataType type = skillData.SkillDataType;
				// A signature or burst skill is swapped for the variant Skill_Switch gives at the
				// projected level, keeping its current skill level, so power reflects the skill
				// the class would hold then.
				if (type == SkillDataType.SIGNATURE_OR_BURST)
				{
					string burstSkillName;
					if (classData.ClassEnum == BaseClassEnum.PCCLASS)
					{
						burstSkillName = M2TableDB.PC_Class.GetDataByID(classData.ClassId).BURST_SKILL;
					}
					else
					{
						burstSkillName = M2TableDB.NPC_Class.GetDataByID(classData.ClassId).SIG_SKILL;
					}
					
					Skill_Switch_Data burstSkillSwitchData = M2TableDB.Skill_Switch.GetDataByNAME(burstSkillName);
					int skillLevel;
					string skillName = burstSkillSwitchData.GetSkill(expectClassLevel, out skillLevel);
					
					// 스킬이 다르다면 시그니처 스킬의 스킬 데이터로 다시 설정한다.
					if (skillData.SkillTableData.NAME.Equals(skillName) == false)
					{
						Skill_Data newSkillTableData = M2TableDB.Skill.GetDataByNAME(skillName);
						skillData = new M2Client.SkillData(newSkillTableData, skillData.SkillLevel, 0);
					}
				}
				
				// 확인하려는 클래스가 일러야 할 경우 예전 트리 스킬을 배우지 못한 상태로 확인해준다.
				if (selectedSkillTree != SkillTreeType.SKILL_TREE1 && skillData.SkillDataType == SkillDataType.SKILL_TREE1)
				{
					continue;
				}
				else if (selectedSkillTree != SkillTreeType.SKILL_TREE2 && skillData.SkillDataType == SkillDataType.SKILL_TREE2)
				{
					continue;
				}
			}
			
			// Without a lower projection, a learned skill uses its real level; otherwise a skill
			// whose RequireLevel is within the projection counts as level 1, and the rest are
			// skipped. Example: class level 50 projected to 30, a skill requiring 20 counts at
			// level 1 and one requiring 40 is skipped.
			if (checkPartialLevel == false && skillData.SkillLevel > 0)
			{
				finalSkillLevel = skillData.SkillLevel;
			}
			else if (checkLevel && skillData.RequireLevel <= expectClassLevel)
			{
				finalSkillLevel = 1;
			}
			else
			{
				continue;
			}

			Skill_Power_Data skillPowerData = M2TableDB.Skill_Power.GetDataByNAME(skillData.GetSkillPower());
			// POWER_LV is indexed from level 1, so level 1 reads index 0.
			int levelPower = (int)skillPowerData.POWER_LV[finalSkillLevel - 1];
			power += CombatPowerFunction.GetSkillPower(levelPower);
		}
		return power;
	}
	
	public static int GetGuildSkillCombatPower(BaseClassData classData, StageType stageType = StageType.NONE)
	{
		// While the user is visiting, the host's guild skills are used instead of the local
		// player's.
		BasePlayer player = !User.Instance.IsVisit ? (BasePlayer)Player.Instance : HostPlayer.Instance;
		if (player == null)
		{
			return 0;
		}
		
		if (player.GuildSkillLv.Count == 0)
		{
			return 0;
		}

		int power = 0;
		for (int iSkill = 0; iSkill < player.GuildSkillLv.Count; iSkill++)
		{
			int skillLevel = player.GuildSkillLv[iSkill];
			// Guild skill table IDs are the list position plus one, so the first level entry
			// belongs to ID 1.
			int guildSkillTableId = iSkill + 1;
			if (skillLevel > 0)
			{
				int levelPower = 0;
				int powerLevelIndex = 0;

				Guild_Skill_Data guildSkillData = M2TableDB.Guild_Skill.GetDataByID(guildSkillTableId);
				Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(guildSkillData.SKILL);
				// Guild skills without a SKILL_POWER name add no power.
				if (StringExt.IsNullOrEmtpyOrZero(skillData.SKILL_POWER))
				{
					continue;
				}
				if (IsSkillAvailableInStage(skillData, stageType) == false)
				{
					continue;
				}
				if (GSkillHelper.MeetTargetCondition(skillData, classData.Attribute, classData.Role, classData.Class, classData.Race) == false)
				{
					continue;
				}

				Skill_Power_Data skillPowerData = M2TableDB.Skill_Power.GetDataByNAME(skillData.SKILL_POWER);
				powerLevelIndex = skillLevel - 1;
				levelPower = (int)skillPowerData.POWER_LV[powerLevelIndex];
				power += CombatPowerFunction.GetSkillPower(levelPower);
			}
		}

		return power;
	}

	// 길드 스킬 정보가 배열로 들어왔다면 이값으로 전투력 계산
	public static int GetGuildSkillCombatPower(BaseClassData classData, List<byte> GuildSkillLv)
	{
		// Same sum as the stage overload, but with the levels passed in and no stage filter, so
		// content-bound guild skills count as well.
		if (GuildSkillLv.Count == 0)
		{
			return 0;
		}

		int power = 0;
		for (int iSkill = 0; iSkill < GuildSkillLv.Count; iSkill++)
		{
			int skillLevel = GuildSkillLv[iSkill];
			int guildSkillTableId = iSkill + 1;
			if (skillLevel > 0)
			{
				int levelPower = 0;
				int powerLevelIndex = 0;

				Guild_Skill_Data guildSkillData = M2TableDB.Guild_Skill.GetDataByID(guildSkillTableId);
				Skill_Data skillData = M2TableDB.Skill.GetDataByNAME(guildSkillData.SKILL);
				if (StringExt.IsNullOrEmtpyOrZero(skillData.SKILL_POWER))
				{
					continue;
				}
				if (GSkillHelper.MeetTargetCondition(skillData, classData.Attribute, classData.Role, classData.Class, classData.Race) == false)
				{
					continue;
				}

				Skill_Power_Data skillPowerData = M2TableDB.Skill_Power.GetDataByNAME(skillData.SKILL_POWER);
				powerLevelIndex = skillLevel - 1;
				levelPower = (int)skillPowerData.POWER_LV[powerLevelIndex];
				power += CombatPowerFunction.GetSkillPower(levelPower);
			}
		}

		return power;
	}

	public static int GetPlayerHonorTitleCombatPower(BasePlayer player, StageType stageType)
	{
		// Adds skill power for each of the player's honor title skills that count in stageType; a
		// null or empty list gives 0.
		List<SkillData> honorTitleSkillDataList = player.GetHonorTitleSkillList();
		if (honorTitleSkillDataList == null || honorTitleSkillDataList.Count <= 0)
			return 0;

		int power = 0;
		//스킬 데이터를 통해서 가져오기
		for (int iSkill = 0; iSkill < honorTitleSkillDataList.Count; iSkill++)
		{
			SkillData skillData = honorTitleSkillDataList[iSkill];
			if (IsSkillAvailableInStage(skillData.SkillTableData, stageType) == false)
				continue;

			Skill_Power_Data skillPowerData = M2TableDB.Skill_Power.GetDataByNAME(skillData.GetSkillPower());
			// A level of 0 or less is read as level 1 instead of a negative index.
			int levelPower = (int)skillPowerData.POWER_LV[Mathf.Max(skillData.SkillLevel, 1) - 1];

			power += CombatPowerFunction.GetSkillPower(levelPower);
		}

		return power;
	}
	
	/// <summary>
	/// Same path as the PC base power, with the NPC break-limit level in place of the rebirth
	/// count; null gives 0.
	/// </summary>
	public static int GetNpcClassBaseCombatPower(NpcClassBaseData classData)
	{
		if (classData == null) return 0;

		return GetNpcClassBaseCombatPower(classData.ClassId, classData.Level, classData.GetBreakLimitLevel());
	}
	
	/// <summary>
	/// Uses the first NPC stat row whose level range holds level; the break-limit adjustment is
	/// read at GRADE - 1 of the NPC class.
	/// </summary>
	public static int GetNpcClassBaseCombatPower(int classTableId, int level, int breakLimitCount)
	{
		NPC_Class_Data classData = M2TableDB.NPC_Class.GetDataByID(classTableId);
		
		List<NPC_Class_Stat_Data> statList = M2TableDB.NPC_Class_Stat.SelectByNAME(classData.STAT);
		
		NPC_Class_Stat_Data statData = statList.Find(x => { return x.LEVEL_MIN <= level && x.LEVEL_MAX >= level; });
		if (statData == null)
		{
			Debug.LogErrorFormat("없는 NPC_Class_Stat 입니다.");
			return 0;
		}

		int power_adj_g = 0;
		if (breakLimitCount > 0)
		{
			NPC_Class_Power_Break_Limit_Data powerBreakLimitData = M2TableDB.NPC_Class_Power_Break_Limit.GetDataByBREAK_LIMIT(breakLimitCount);
			if (powerBreakLimitData == null)
			{
				Debug.LogErrorFormat("없는 POWER_BREAK_LIMIT 입니다.");
			}
			else
			{
				power_adj_g = powerBreakLimitData.POWER_ADJ_G[classData.GRADE - 1];
			}
		}
		
		return CombatPowerFunction.GetClassPower(level, statData.LEVEL_MIN, statData.POWER, statData.POWER_LV, statData.POWER_BREAK_LIMIT, breakLimitCount, power_adj_g);
	}
	
	/// <summary>
	/// Same lookup, clamping and error handling as GetPcClassLevelPower, over the NPC class table.
	/// </summary>
	public static int GetNpcClassLevelPower(int classTableId, int level)
	{
		NPC_Class_Data data = M2TableDB.NPC_Class.GetDataByID(classTableId);
		
		if (data.ID > 0)
		{
			if (StringExt.IsNullOrEmtpyOrZero(data.POWER_LEVEL) == false)
			{
				Power_Level_Data powerLevelData = M2TableDB.Power_Level.GetDataByNAME(data.POWER_LEVEL);
				if (powerLevelData.ID > 0)
				{
					int value = Mathf.Clamp(level, 1, powerLevelData.LV.Length) - 1;
					return powerLevelData.LV[value];
				}
			}
			else
			{
				return 0;
			}
		}

		Debug.LogErrorFormat("Invalid Npc Table Id : {0}", classTableId);
		return 0;
	}

	/// <summary>
	/// Base power without equipment, so item and set power are passed as 0. Stage -1 matches no
	/// content entry, so only skills with no PASSIVE_ACTIVE_CONTENTS are counted.
	/// </summary>
	public static int GetPcBaseCombatPower(BaseClassData classData)
	{
		int classBasePower = GetPcClassBaseCombatPower(classData);
		int skillPower = GetClassSkillCombatPower(classData, (StageType)(-1));
		int guildSkillPower = GetGuildSkillCombatPower(classData, (StageType)(-1));
		
		int pcClassLevelPower = GetPcClassLevelPower(classData.ClassId, (short)classData.Level);
		
		return CombatPowerFunction.GetTotalCombatPower(classBasePower, skillPower, 0, 0, guildSkillPower, pcClassLevelPower);
	}
	
	/// <summary>
	/// Full PC combat power with equipment; this overload also adds honor title skill power from
	/// playerData, which the overload without a player leaves out. combatPower stays 0 when
	/// classData is null.
	/// </summary>
	public static void GetPcClassCombatPower(BasePlayer playerData, BaseClassData classData, EquipItem[] equipDatas, StageType stageType, out int combatPower)
	{
		combatPower = 0;
		if (classData == null) return;
		
		int classBasePower = GetPcClassBaseCombatPower(classData);
		int skillPower = GetClassSkillCombatPower(classData, stageType) + GetPlayerHonorTitleCombatPower(playerData, stageType);
		int guildSkillPower = GetGuildSkillCombatPower(classData, stageType);
		
		int itemPower = 0;
		// Null slots in equipDatas add 0 through GetItemPower.
		if (equipDatas != null)
		{
			for (int i = 0; i < equipDatas.Length; i++)
			{
				itemPower += GetItemPower(equipDatas[i]);
			}
		}
		int statSetPower = GetItemSetPower(equipDatas);
		
		int pcClassLevelPower = GetPcClassLevelPower(classData.ClassId, (short)classData.Level);
		
		int totalPower = CombatPowerFunction.GetTotalCombatPower(classBasePower, skillPower, itemPower, statSetPower, guildSkillPower, pcClassLevelPower);
		
		combatPower = totalPower;
	}
	
	/// <summary>
	/// Same total as the player overload, without honor title power.
	/// </summary>
	public static void GetPcClassCombatPower(BaseClassData classData, EquipItem[] equipDatas, StageType stageType, out int combatPower)
	{
		combatPower = 0;
		if (classData == null) return;
		
		int classBasePower = GetPcClassBaseCombatPower(classData);
		int skillPower = GetClassSkillCombatPower(classData, stageType);
		int guildSkillPower = GetGuildSkillCombatPower(classData, stageType);
		
		int itemPower = 0;
		if (equipDatas != null)
		{
			for (int i = 0; i < equipDatas.Length; i++)
			{
				itemPower += GetItemPower(equipDatas[i]);
			}
		}
		int statSetPower = GetItemSetPower(equipDatas);
		
		int pcClassLevelPower = GetPcClassLevelPower(classData.ClassId, (short)classData.Level);
		
		int totalPower = CombatPowerFunction.GetTotalCombatPower(classBasePower, skillPower, itemPower, statSetPower, guildSkillPower, pcClassLevelPower);
		
		combatPower = totalPower;
	}
	
	/// <summary>
	/// NPC base power without equipment, with the same stage -1 filtering as GetPcBaseCombatPower.
	/// </summary>
	public static int GetNpcBaseCombatPower(NpcClassBaseData classData)
	{
		int classBasePower = GetNpcClassBaseCombatPower(classData);
		int skillPower = GetClassSkillCombatPower(classData, (StageType)(-1));
		int guildSkillPower = GetGuildSkillCombatPower(classData, (StageType)(-1));

		int npcClassLevelPower = GetNpcClassLevelPower(classData.ClassId, (short)classData.Level);
		
		return CombatPowerFunction.GetTotalCombatPower(classBasePower, skillPower, 0, 0, guildSkillPower, npcClassLevelPower);
	}
	
	/// <summary>
	/// Full NPC combat power: NPC class base and level power plus skills, guild skills, items and
	/// sets, summed by GetTotalCombatPower; combatPower stays 0 for a null class.
	/// </summary>
	public static void GetNpcCombatPower(NpcClassBaseData classData, EquipItem[] equipDatas, StageType stageType, out int combatPower)
	{
		combatPower = 0;
		if (classData == null) return;
		
		int classBasePower = GetNpcClassBaseCombatPower(classData);
		int skillPower = GetClassSkillCombatPower(classData, stageType);
		int guildSkillPower = GetGuildSkillCombatPower(classData, stageType);
		
		int itemPower = 0;
		if (equipDatas != null)
		{
			for (int i = 0; i < equipDatas.Length; i++)
			{
				itemPower += GetItemPower(equipDatas[i]);
			}
		}
		int statSetPower = GetItemSetPower(equipDatas);
		
		int npcClassLevelPower = GetNpcClassLevelPower(classData.ClassId, (short)classData.Level);
		
		int totalPower = CombatPowerFunction.GetTotalCombatPower(classBasePower, skillPower, itemPower, statSetPower, guildSkillPower, npcClassLevelPower);
		
		combatPower = totalPower;
	}
	
	#endregion
	
	#region FormationSkill
	
	/// <summary>
	/// Decides whether a skill counts in a stage. A null skill gives false. A skill without
	/// PASSIVE_ACTIVE_CONTENTS applies everywhere unless onlyForPassiveActiveContentSkill asks for
	/// content-bound skills only; otherwise the stage must appear in the content row's CONTENT
	/// list.
	/// </summary>
	public static bool IsSkillAvailableInStage(Skill_Data skillData, StageType type, bool onlyForPassiveActiveContentSkill = false)
	{
		if (skillData == null)
			return false;

		if (StringExt.IsNullOrEmtpyOrZero(skillData.PASSIVE_ACTIVE_CONTENTS))
			return onlyForPassiveActiveContentSkill != true;

		Skill_Passive_Active_Contents_Data selecteData = M2TableDB.Skill_Passive_Active_Contents.GetDataByNAME(skillData.PASSIVE_ACTIVE_CONTENTS);
		if (selecteData == null)
			return false; // 찾지 못했다면 이런 스킬의 회시는 가정하지 않기 때문에 무조건 false를 내보낸다.

		// CONTENT is scanned in order and stops at the first empty entry or one converting to -1,
		// so stages listed after such an entry are never matched and a type of -1 is never
		// matched.
		for (int i = 0; i < selecteData.CONTENT.Length; ++i)
		{
			string value = selecteData.CONTENT[i];
			if (StringExt.IsNullOrEmtpyOrZero(value))
				break;
			
			StageType stage = M2EnumHelper.ToEnumFast(value, (StageType)(-1));
			if (stage == (StageType)(-1))
				break;
			
			if (stage == type)
				return true;
		}

		return false; // 하나도 해당하지 않는다면 false를 내보낸다.
	}
	
	/// <summary>
	/// ID가 맞는 PAS 스킬 정보를 뽑아낸다.
	/// </summary>
	/// <param name="skillTableId">스킬 테이블 데이터 ID</param>
	/// <param name="type">얻으려는 스테이지</param>
	/// <param name="onlyForPassiveActiveContentSkill">PAS스킬을 위한 것?</param>
	/// <param name="skillTable">ID가 맞는 스킬 테이블.</param>
	/// <returns>저장된 스킬 정보를 true, 아니면 false.</returns>
	public static bool IsAvailablePassiveActiveContentsSkill(int skillTableId, StageType type, bool onlyForPassiveActiveContentSkill, out Skill_Data skillTable)
	{
		skillTable = null;
		// IDs of 0 or less are rejected before any lookup; skillTable is set only when the skill
		// is available.
		if (skillTableId <= 0)
			return false;
		
		Skill_Data skill = M2TableDB.Skill.GetDataByID(skillTableId);
		if (IsSkillAvailableInStage(skill, type, onlyForPassiveActiveContentSkill))
		{
			skillTable = skill;
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Splits skills by honor title membership: with selectInHonorList true it keeps the local
	/// player's honor title skills, with false it keeps the rest. Input order is kept and an empty
	/// input gives an empty list.
	/// </summary>
	public static List<ISkillInfo> GetHonorTitleSkillSeivedList(List<ISkillInfo> list, bool selectInHonorList)
	{
		List<ISkillInfo> showedList = new List<ISkillInfo>();
		if (list == null || list.Count <= 0)
			return showedList;
		
		List<int> honorSkillList = Player.Instance.GetHonorTitleSkillIdList();

		for (int i = 0; i < list.Count; ++i)
		{
			if (honorSkillList.Contains(list[i].SkillTableId) == selectInHonorList)
				showedList.Add(list[i]);
		}

		return showedList;
	}

	// 슬롯에 장착하지 않는 스킬의 겨우 ISkillInfo로 변환하여 반환한다.
	public static List<ISkillInfo> GetPassiveActiveContentsSkillList(List<ISkillInfo> list, StageType type, bool onlyForPassiveActiveContentSkill)
	{
		// Keeps skills above level 0 that are available in the stage, in input order; the
		// looked-up table row is not used.
		List<ISkillInfo> showedList = new List<ISkillInfo>();
		if (list == null || list.Count <= 0)
			return showedList;
		
		Skill_Data skill;
		for (int i = 0; i < list.Count; i++)
		{
			if (IsAvailablePassiveActiveContentsSkill(list[i].SkillTableId, type, onlyForPassiveActiveContentSkill, out skill) &&
			    list[i].Level > 0)
			{
				showedList.Add(list[i]);
			}
		}

		return showedList;
	}
	
	// 슬롯에 장착하지 않는 스킬의 겨우 SkillData로 변환하여 반환한다.
	public static List<ISkillInfo> GetPassiveActiveContentsSkillList(List<SkillData> list, StageType type, bool onlyForPassiveActiveContentSkill)
	{
		// Same filter for SkillData items, returned as ISkillInfo.
		List<ISkillInfo> showedList = new List<ISkillInfo>();
		if (list == null || list.Count <= 0)
			return showedList;
		
		Skill_Data skill;
		for (int i = 0; i < list.Count; i++)
		{
			if (IsAvailablePassiveActiveContentsSkill(list[i].SkillTableId, type, onlyForPassiveActiveContentSkill, out skill) &&
			    list[i].Level > 0)
			{
				showedList.Add(list[i]);
			}
		}
		
		return showedList;
	}

	// 슬롯에 장착하지 않는 스킬의 겨우 SkillData로 변환하여 반환한다.
	public static List<SkillData> GetPassiveActiveContentsSkillList(List<BaseSkillData> list, StageType type, bool onlyForPassiveActiveContentSkill)
	{
		// Same filter for BaseSkillData, but each kept skill is rebuilt as a new SkillData from
		// its table row and level.
		List<SkillData> showedList = new List<SkillData>();
		if (list == null || list.Count <= 0)
			return showedList;
		
		Skill_Data skillData;
		for (int i = 0; i < list.Count; i++)
		{
			if (IsAvailablePassiveActiveContentsSkill(list[i].SkillId, type, onlyForPassiveActiveContentSkill, out skillData) &&
			    list[i].SkillLevel > 0)
			{
				showedList.Add(new SkillData(skillData, list[i].SkillLevel, 0));
			}
		}
		
		return showedList;
	}
	
	#endregion
}
