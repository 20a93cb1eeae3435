/*
 * Computes a character's final combat stats from static tables, equipment, skills and party
 * makeup. GetCharacterTotalStat starts from level-table values plus break-limit bonuses.
 * GetCharacterAdditionalStat then gathers the character's own passives, equipment and set buffs,
 * guild skills and party buffs into one additional-stat list. GetAdditionalStat applies that
 * list's flat POINT entries first and its per-mille entries on top of that sum. Stage buffs are
 * applied last, in the same way, against the running total. Every table lookup and error log goes
 * through the static mStatConfig, so InitStatConfig must run before any method that reads tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SytaVia {
	public static class SharedStatCalculator
	{
		#region Fields

		/// <summary>
		/// Shared source of table rows and error logging for every lookup in this class. It stays
		/// null until InitStatConfig runs, so any table-reading call made before that fails at its
		/// first lookup.
		/// </summary>
		private static IStatConfig mStatConfig;

		#endregion Fields

		#region Methods

		/// <summary>
		/// Because the field is static, this replaces the config for every later call. There is no
		/// per-character config.
		/// </summary>
		public static void InitStatConfig(IStatConfig config) {
			mStatConfig = config;
		}

		/// <summary>
		/// 해당 캐릭터의 최종 스텟을 얻는다.
		/// </summary>
		/// <param name="character">캐릭터</param>
		/// <param name="partySkillList">파티 버프 스킬 리스트</param>
		/// <param name="stageType">스테이지 타입</param>
		/// <param name="stageBuffList">스테이지 버프 스킬 리스트</param>
		/// <returns></returns>
		public static SharedStat GetCharacterTotalStat(ICharacter character, List<ISkillInfo> partySkillList, SharedCountStatSet partyCountStatSet, StageType stageType, List<ISkillInfo> stageBuffList = null, bool cheat = false) {
			SharedStat totalStat = GetCharacterBaseStat(character);
			// Additional stats are computed against the base stat alone. Per-mille bonuses from
			// passives, equipment and party buffs therefore scale the table, break-limit and flat
			// values, not each other.
			totalStat += GetCharacterAdditionalStat(totalStat, character, partySkillList, partyCountStatSet, stageType, cheat);
			if (stageBuffList != null) {				
				// Stage buffs see the total that already includes all additional stats, so their
				// per-mille bonuses compound on it. For example, ATK 1320 with a stage buff of 100
				// per mille adds 1320*100/1000 = 132.
				totalStat += GetAddedSkillStat(totalStat, stageBuffList, character.Attribute, character.Role, character.Class, character.Race, stageType);
			}
			return totalStat;
		}

		/// <summary>
		/// 해당 캐릭터의 기본 스텟(캐릭터 기본 스텟 + 기본 스텟 보정)을 얻는다.
		/// </summary>
		/// <param name="character">캐릭터</param>
		/// <returns></returns>
		public static SharedStat GetCharacterBaseStat(ICharacter character) {
			// Sums the level-scaled table stat and the break-limit bonus. The break-limit part is
			// null for stat types other than PC and NPC, or when its table row is missing.
			return GetCharacterTableStat(character.StatType, character.TableId, character.Level)
			+ GetCharacterBreakLimitStat(character.StatType, character.TableId, character.Level, character.BreakLimitCount);
		}

		/// <summary>
		/// 캐릭터의 추가 스텟을 얻는다.(패시브 스킬, 적용 장비 아이템, 개인 스킬 횟수 조건, 개인 상태이상 조건)
		/// </summary>
		/// <param name="baseStat"></param>
		/// <param name="character"></param>
		/// <param name="partySkillList"></param>
		/// <param name="partyCountStatSet"></param>
		/// <param name="stageType"></param>
		/// <returns></returns>
		public static SharedStat GetCharacterAdditionalStat(SharedStat baseStat, ICharacter character, List<ISkillInfo> partySkillList, SharedCountStatSet partyCountStatSet, StageType stageType, bool cheat = false)
		{
			// Every source is accumulated into one list, so flat and per-mille entries from all
			// sources are split and applied together in GetAdditionalStat.
			SharedAdditionalStatList addedStatList = new SharedAdditionalStatList();

			//속성적성/캐릭터 기본 패시브 스킬
			SharedAdditionalStatList basePassiveAddedStat = GetPassiveSkillStat(character.PassiveSkills, character.Attribute, character.Role, character.Class, character.Race, stageType, partyCountStatSet);
			// The own-passive call above uses the default applyPartyBuff of false. The character's
			// FRIEND or ALLY passives are therefore skipped here and count only when they arrive
			// through partySkillList.
			addedStatList.AddStat(basePassiveAddedStat);

			//장비 능력치
			if (character.EquipItems != null) {
				SharedAdditionalStatList equipItemStat = GetEquipItemStat(character.EquipItems);
				addedStatList.AddStat(equipItemStat);

				//장비 세트 버프
				List<ISkillInfo> equipItemSetBuffList = GetEquipItemSetBuffSkillList(character.EquipItems);
				// Stores the set-buff list on the character as a side effect, so computing stats
				// also refreshes it; the else branch clears it when nothing is equipped.
				character.SetItemSetSkillList(equipItemSetBuffList);

				// No count set is passed for set buffs or guild skills. Effects conditioned on
				// party attribute, role, race or class counts therefore contribute zero from these
				// sources.
				SharedAdditionalStatList equipSetPassiveAddedStat = GetPassiveSkillStat(equipItemSetBuffList, character.Attribute, character.Role, character.Class, character.Race, stageType);
				addedStatList.AddStat(equipSetPassiveAddedStat);
			}
			else {
				character.SetItemSetSkillList(null);
			}
			
			//길드 스킬
			SharedAdditionalStatList guildPassiveAddedStat = GetPassiveSkillStat(GetGuildSkillList(character.GuildSkillLevelList), character.Attribute, character.Role, character.Class, character.Race, stageType);
			addedStatList.AddStat(guildPassiveAddedStat);

			//파티 버프 스킬 패시브
			if (partySkillList != null && partyCountStatSet != null) {
				// This is the only call with applyPartyBuff true, which keeps just the FRIEND or
				// ALLY skills from the party list, evaluated with the party member counts. It is
				// skipped entirely unless both the list and the count set are given.
				SharedAdditionalStatList partyPassiveAddedStat = GetPassiveSkillStat(partySkillList, character.Attribute, character.Role, character.Class, character.Race, stageType, partyCountStatSet, true);
				addedStatList.AddStat(partyPassiveAddedStat);
			}

			return GetAdditionalStat(baseStat, addedStatList, cheat);
		}

		/// <summary>
		/// 스텟을 Null 체크하고 ADD와 PERMIL을 분리하여 추가 계산된 최종 스텟을 얻는다.
		/// </summary>
		/// <param name="baseStat">기본 스텟</param>
		/// <param name="addStatList">추가 능력치 리스트</param>
		/// <param name="cheat"></param>
		/// <returns>추가 계산된 최종 스텟</returns>
		public static SharedStat GetAdditionalStat(SharedStat baseStat, SharedAdditionalStatList addStatList, bool cheat = false)
		{
			// Splits the entries by value type: POINT entries form one flat stat, and every other
			// value type is treated as per mille.
			SharedStat pointStat = new SharedStat();
			SharedStat permilStat = new SharedStat();
			foreach (var iter in addStatList.GetAddStatDataList()) {
				if (iter.Key.ValueType == StatValueType.POINT) {
					pointStat.SetStat(iter.Key, iter.Value);
				} else {
					permilStat.SetStat(iter.Key, iter.Value);
				}
			}

			SharedStat pointIncCalcStat = baseStat + pointStat;
			// Per-mille values act as increments on base plus flat bonuses, not as plain
			// multipliers. For example, base ATK 1000, flat +200 and +100 per mille give
			// 1200*100/1000 = 120.
			SharedStat incMultipliedStat = MultiplyPermil(pointIncCalcStat, permilStat);

			if (cheat) {
				// Debug dump written only when cheat is set. It creates a CSV in a LOG folder
				// under the current working directory, one file per call named by UTC ticks,
				// holding eight stats after flat bonuses and the per-mille increment.
				string directory = Path.Combine(Directory.GetCurrentDirectory(), "LOG\\");
				if (!Directory.Exists(directory)) {
					Directory.CreateDirectory(directory);
				}
				using (StreamWriter sw = new StreamWriter(Path.Combine(directory, string.Format("Stat_{0}.csv", DateTime.UtcNow.Ticks)), false, Encoding.UTF8)) {
					sw.AutoFlush = true;
					sw.WriteLine(" , Max_Hp, Atk, Def, Cri, Eva, Parry, Blk, Acc");
					sw.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}", "PointStat", pointIncCalcStat.MAX_HP, pointIncCalcStat.ATK, pointIncCalcStat.DEF, pointIncCalcStat.CRI, pointIncCalcStat.EVA, pointIncCalcStat.PARRY, pointIncCalcStat.BLK, pointIncCalcStat.ACC);
					sw.WriteLine("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}", "PermilStat", incMultipliedStat.MAX_HP, incMultipliedStat.ATK, incMultipliedStat.DEF, incMultipliedStat.CRI, incMultipliedStat.EVA, incMultipliedStat.PARRY, incMultipliedStat.BLK, incMultipliedStat.ACC);
				}
			}

			// Returns only the bonus over baseStat, for example 200 + 120 = 320 in the example
			// above, not the final value. GetCharacterTotalStat adds it to the base itself.
			return pointStat + incMultipliedStat;
		}

		/// <summary>
		/// 두개의 스텟의 곱을 계산한다.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static SharedStat MultiplyPermil(SharedStat left, SharedStat right)
		{
			// A null left yields a new stat, and a null right yields a copy of left.
			if (left == null) {
				return new SharedStat();
			}
			if (right == null) {
				return left.Clone() as SharedStat;
			}
			
			SharedStat result = new SharedStat();
			// MAX_HP is multiplied in long before dividing so large HP values cannot overflow int.
			// For example, 3,000,000 * 1000 exceeds int's 2,147,483,647 but fits in long.
			result.MAX_HP = (int)(((long)left.MAX_HP * right.MAX_HP) / 1000);
			// Current HP, and current rune below, are set to their new maximums rather than
			// multiplied.
			result.CUR_HP = result.MAX_HP;
			result.HP_REGEN = left.HP_REGEN * right.HP_REGEN / 1000;
			// Each field is left times right divided by 1000. A right value of 1000 reproduces
			// left and 0 gives 0; for example, ATK 1200 with 100 gives 120.
			result.ATK = left.ATK * right.ATK / 1000;
			result.DEF = left.DEF * right.DEF / 1000;
			result.DEF_PENETRATION = left.DEF_PENETRATION * right.DEF_PENETRATION / 1000;
			result.ATK_SPEED = left.ATK_SPEED * right.ATK_SPEED / 1000;
			result.MV_SPEED = left.MV_SPEED * right.MV_SPEED / 1000;
			result.CRI = left.CRI * right.CRI / 1000;
			result.CRI_DMG_RATE = left.CRI_DMG_RATE * right.CRI_DMG_RATE / 1000;
			result.ACC = left.ACC * right.ACC / 1000;
			result.EVA = left.EVA * right.EVA / 1000;
			result.BLK = left.BLK * right.BLK / 1000;
			result.PARRY = left.PARRY * right.PARRY / 1000;
			result.RESISTANCE = left.RESISTANCE * right.RESISTANCE / 1000;
			result.CRI_RESISTANCE = left.CRI_RESISTANCE * right.CRI_RESISTANCE / 1000;
			result.SKILL_ACC = left.SKILL_ACC * right.SKILL_ACC / 1000;
			result.HATE_RATE = left.HATE_RATE * right.HATE_RATE / 1000;
			result.ATK_DELAY = left.ATK_DELAY * right.ATK_DELAY / 1000;
			result.MAX_RUNE = left.MAX_RUNE * right.MAX_RUNE / 1000;
			result.CUR_RUNE = result.MAX_RUNE;
			result.TREASURE_CHEST = left.TREASURE_CHEST * right.TREASURE_CHEST / 1000;
			result.INCREASE_FOOD_GATHERING = left.INCREASE_FOOD_GATHERING * right.INCREASE_FOOD_GATHERING /1000;
			result.INCREASE_RESOURCE_GATHERING = left.INCREASE_RESOURCE_GATHERING * right.INCREASE_RESOURCE_GATHERING /1000;
			result.FOOD_GATHERING_SPEED = left.FOOD_GATHERING_SPEED * right.FOOD_GATHERING_SPEED /1000;
			result.RESOURCE_GATHERING_SPEED = left.RESOURCE_GATHERING_SPEED * right.RESOURCE_GATHERING_SPEED /1000;

			result.SKILL_DMG_RATE += left.SKILL_DMG_RATE * right.SKILL_DMG_RATE / 1000;
			result.HEAL_BY_DMG_RATE += left.HEAL_BY_DMG_RATE * right.HEAL_BY_DMG_RATE / 1000;
			result.HEAL_BONUS_RATE += left.HEAL_BONUS_RATE * right.HEAL_BONUS_RATE / 1000;
			result.RECEIVE_HEAL_BONUS_RATE += left.RECEIVE_HEAL_BONUS_RATE * right.RECEIVE_HEAL_BONUS_RATE / 1000;
			result.SUB_MAX_HP_REGEN += left.SUB_MAX_HP_REGEN * right.SUB_MAX_HP_REGEN / 1000;
			result.NO_DEF_RATE += left.NO_DEF_RATE * right.NO_DEF_RATE / 1000;
			result.NO_DEF_RATE_RESISTANCE += left.NO_DEF_RATE_RESISTANCE * right.NO_DEF_RATE_RESISTANCE / 1000;

			result.PVP_ATK = left.PVP_ATK * right.PVP_ATK / 1000;
			result.PVP_DEF = left.PVP_DEF * right.PVP_DEF / 1000;
			result.TOWNBATTLE_ATK = left.TOWNBATTLE_ATK * right.TOWNBATTLE_ATK / 1000;
			result.TOWNBATTLE_DEF = left.TOWNBATTLE_DEF * right.TOWNBATTLE_DEF / 1000;
			return result;
		}
		
		/// <summary>
		/// 캐릭터의 TableData(캐릭터 레벨, 장비 레벨, 장비 슬롯)의 연산 Stat을 구한다.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="tableId"></param>
		/// <param name="level"></param>
		/// <returns></returns>
		static SharedStat GetCharacterTableStat(CharacterStatType type, int tableId, int level)
		{
			SharedStat result = new SharedStat();

			// The row is chosen by stat type, table id and level. A missing row logs an error and
			// yields an empty stat rather than failing.
			ICharacterStatTableData tableData = mStatConfig.GetCharacterStatTable(type, tableId, level);
			if (tableData == null) {
				mStatConfig.LogError("CharacterStatTable Find Error type:{0}, tableId:{1}, level:{2}", type, tableId, level);
				return result;
			}

			// Level is rebased to the row's LEVEL_MIN, so each per-level field grows from the
			// row's base. For example, MAX_HP 500, MAX_HP_LV 20, LEVEL_MIN 1 and level 10 give 500
			// + 20*9 = 680.
			level -= tableData.LEVEL_MIN;
			result.MAX_HP = tableData.MAX_HP + tableData.MAX_HP_LV * level;
			result.CUR_HP = result.MAX_HP;
			result.ATK = tableData.ATK + tableData.ATK_LV * level;
			result.ACC = tableData.ACC + tableData.ACC_LV * level;
			result.SKILL_ACC = tableData.SKILL_ACC + tableData.SKILL_ACC_LV * level;
			result.HATE_RATE = tableData.HATE_RATE + tableData.HATE_RATE_LV * level;
			result.CRI = tableData.CRI + tableData.CRI_LV * level;
			result.CRI_DMG_RATE = tableData.CRI_DMG_RATE + tableData.CRI_DMG_RATE_LV * level;
			result.CRI_RESISTANCE = tableData.CRI_RESISTANCE + tableData.CRI_RESISTANCE_LV * level;
			result.DEF = tableData.DEF + tableData.DEF_LV * level;
			result.DEF_PENETRATION = tableData.DEF_PENETRATION + tableData.DEF_PENETRATION_LV * level;
			result.PARRY = tableData.PARRY + tableData.PARRY_LV * level;
			result.BLK = tableData.BLK + tableData.BLK_LV * level;
			result.EVA = tableData.EVA + tableData.EVA_LV * level;
			result.RESISTANCE = tableData.RESISTANCE + tableData.RESISTANCE_LV * level;
			result.SUB_MAX_HP_REGEN = tableData.SUB_MAX_HP_REGEN + tableData.SUB_MAX_HP_REGEN_LV * level;
			// Speeds, HP regen and no-defense resistance are copied without level scaling, and
			// ATK_DELAY is multiplied by 0.001.
			result.ATK_SPEED = tableData.ATK_SPEED;
			result.MV_SPEED = tableData.MV_SPEED;
			result.HP_REGEN = tableData.HP_REGEN;
			result.ATK_DELAY = tableData.ATK_DELAY * 0.001f;
			result.NO_DEF_RATE_RESISTANCE = tableData.NO_DEF_RATE_RESISTANCE;

			return result;
		}

		/// <summary>
		/// 영웅의 돌파 단계의 연산 Stat을 구한다.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="tableId"></param>
		/// <param name="level"></param>
		/// <param name="breakLimitCount"></param>
		/// <returns></returns>
		public static SharedStat GetCharacterBreakLimitStat(CharacterStatType type, int tableId, int level, int breakLimitCount)
		{
			// Stat types other than PC and NPC get null rather than an empty stat, and callers
			// combine that result with + as is.
			if ((type != CharacterStatType.PC) && (type != CharacterStatType.NPC)) {
				return null;
			}

			SharedStat result = new SharedStat();
			ICharacterBreakLimitStatTableData breakLimitTableData = mStatConfig.GetCharacterBreakLimitStatTable(type, tableId, level);
			if (breakLimitTableData == null) {
				// A missing row also returns null, with no error logged, unlike the level-table
				// lookup.
				return null;
			}

			// Each bonus is its per-step value times the break-limit count; for example,
			// MAX_HP_BREAK_LIMIT 50 at count 3 adds 150.
			result.MAX_HP = breakLimitTableData.MAX_HP_BREAK_LIMIT * breakLimitCount;
			result.CUR_HP = result.MAX_HP;
			result.ATK = breakLimitTableData.ATK_BREAK_LIMIT * breakLimitCount;
			result.ACC = breakLimitTableData.ACC_BREAK_LIMIT * breakLimitCount;
			result.SKILL_ACC = breakLimitTableData.SKILL_ACC_BREAK_LIMIT * breakLimitCount;
			result.CRI = breakLimitTableData.CRI_BREAK_LIMIT * breakLimitCount;
			result.CRI_DMG_RATE = breakLimitTableData.CRI_DMG_RATE_BREAK_LIMIT * breakLimitCount;
			result.CRI_RESISTANCE = breakLimitTableData.CRI_RESISTANCE_BREAK_LIMIT * breakLimitCount;
			result.DEF = breakLimitTableData.DEF_BREAK_LIMIT * breakLimitCount;
			result.PARRY = breakLimitTableData.PARRY_BREAK_LIMIT * breakLimitCount;
			result.BLK = breakLimitTableData.BLK_BREAK_LIMIT * breakLimitCount;
			result.EVA = breakLimitTableData.EVA_BREAK_LIMIT * breakLimitCount;
			result.RESISTANCE = breakLimitTableData.RESISTANCE_BREAK_LIMIT * breakLimitCount;

			// Skill damage and heal bonus start only at their own minimum count, then add one step
			// per count from there. For example, minimum 3 with count 5 gives 3 steps, and count 2
			// gives none.
			if (breakLimitCount >= breakLimitTableData.SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT) {
				result.SKILL_DMG_RATE = breakLimitTableData.SKILL_DMG_RATE_BREAK_LIMIT * (breakLimitCount - breakLimitTableData.SKILL_DMG_RATE_BREAK_LIMIT_MIN_COUNT + 1);
			}

			if (breakLimitCount >= breakLimitTableData.HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT) {
				result.HEAL_BONUS_RATE = breakLimitTableData.HEAL_BONUS_RATE_BREAK_LIMIT * (breakLimitCount - breakLimitTableData.HEAL_BONUS_RATE_BREAK_LIMIT_MIN_COUNT + 1);
			}

			return result;
		}

		/// <summary>
		/// 장비 아이템의 연산 Stat을 구한다.
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public static SharedAdditionalStatList GetEquipItemStat(EquipItem[] items)
		{
			SharedAdditionalStatList addStatList = new SharedAdditionalStatList();

			// Remembers the last item seen in each weapon slot so the dual-weapon case can be
			// checked after all items are summed.
			EquipItem weapon = null;
			EquipItem subWeapon = null;
			for (int i=0; i<items.Length; ++i) {
				EquipItem item = items[i];
				if (null ==  item) {
					continue;
				}

				if (item.EquipSlot == (int)ClassEquipSlot.MAIN) {
					weapon = item;
				} else if (item.EquipSlot == (int)ClassEquipSlot.SUB) {
					subWeapon = item;
				}

				// Every non-null item, weapons included, contributes its full stats first; the
				// dual-weapon correction below is added afterwards.
				addStatList.AddStat(GetEquipItemStat(item));
			}

			if (null != weapon &&  null != subWeapon) {
				ItemEquipType weaponEquipType = mStatConfig.GetItemEquipType(weapon.ItemTableId);
				ItemEquipType subWeaponEquipType = mStatConfig.GetItemEquipType(subWeapon.ItemTableId);

				// For a dual-weapon pair, each weapon's ACC main stat is looked for in MAIN1, then
				// MAIN2. SUB stays as the marker for "not found".
				if (Util.IsDualWeapon(weaponEquipType, subWeaponEquipType)) {
					IEquipStatTableData weaponStatTable = mStatConfig.GetEquipStatTable(weapon.MainStatTableId);
					IEquipStatTableData subWeaponStatTable = mStatConfig.GetEquipStatTable(subWeapon.MainStatTableId);

					EquipStatType weaponMainStatType = EquipStatType.SUB;
					EquipStatType subWeaponMainStatType = EquipStatType.SUB;

					if (StatType.ACC == weaponStatTable.GetStatType(EquipStatType.MAIN1)) {
						weaponMainStatType = EquipStatType.MAIN1;
					} else if (StatType.ACC == weaponStatTable.GetStatType(EquipStatType.MAIN2)) {
						weaponMainStatType = EquipStatType.MAIN2;
					}

					if (StatType.ACC == subWeaponStatTable.GetStatType(EquipStatType.MAIN1)) {
						subWeaponMainStatType = EquipStatType.MAIN1;
					} else if (StatType.ACC == subWeaponStatTable.GetStatType(EquipStatType.MAIN2)) {
						subWeaponMainStatType = EquipStatType.MAIN2;
					}

					// When both weapons carry ACC as a main stat, a negated copy of the smaller
					// ACC value is added so only the larger one counts. For example, main 120 and
					// sub 150 adds -120; on a tie the main weapon's value is the one removed.
					if (weaponMainStatType != EquipStatType.SUB&& subWeaponMainStatType != EquipStatType.SUB) {
						SharedAdditionalStatData weaponStat = GetEquipItemStat(weaponStatTable, weaponMainStatType, weapon);
						SharedAdditionalStatData subWeaponStat = GetEquipItemStat(subWeaponStatTable, subWeaponMainStatType, subWeapon);

						if (weaponStat.Value <= subWeaponStat.Value) {
							weaponStat.Value *= -1;
							addStatList.AddStat(weaponStat);
						} else {
							subWeaponStat.Value *= -1;
							addStatList.AddStat(subWeaponStat);
						}
					}
				}
			}

			return addStatList;
		}
		
		/// <summary>
		/// 장비 아이템의 연산 Stat을 구한다.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public static SharedAdditionalStatList GetEquipItemStat(EquipItem item)
		{
			SharedAdditionalStatList addStatList = new SharedAdditionalStatList();

			// Main Stat
			IEquipStatTableData tableData = mStatConfig.GetEquipStatTable(item.MainStatTableId);
			// MAIN1 and MAIN2 both come from the item's main stat table. A slot whose stat type is
			// NONE yields null, which is passed to AddStat as is.
			addStatList.AddStat(GetEquipItemStat(tableData, EquipStatType.MAIN1, item));
			addStatList.AddStat(GetEquipItemStat(tableData, EquipStatType.MAIN2, item));

			// SubStat
			if (item.ItemSubStatInfoList != null) {
				for (int i = 0; i < item.ItemSubStatInfoList.Count; ++i) {
					ItemSubStatInfo subStatInfo = item.ItemSubStatInfoList[i];
					// Each sub stat has its own table row, and entries whose row is missing are
					// skipped silently.
					IEquipStatTableData subStatTableData = mStatConfig.GetEquipStatTable(subStatInfo.SubStatTableId);
					if (subStatTableData != null) {
						addStatList.AddStat(GetEquipItemStat(subStatTableData, EquipStatType.SUB, item, subStatInfo));
					}
				}
			}

			return addStatList;
		}

		/// <summary>
		/// 장비 아이템의 연산 Stat을 Table Data에서 Table Value만큼 계산
		/// </summary>
		/// <param name="tableData"></param>
		/// <param name="type"></param>
		/// <param name="item"></param>
		/// <returns></returns>
		static SharedAdditionalStatData GetEquipItemStat(IEquipStatTableData tableData, EquipStatType type, EquipItem item, ItemSubStatInfo subStatInfo = null)
		{
			// Returns null when the table has no stat in the requested slot.
			StatType statType = tableData.GetStatType(type);
			if (StatType.NONE != statType) {
				SharedAdditionalStatData result = new SharedAdditionalStatData(statType, tableData.GetStatValueType(type), 0);
				// The value sums the grade base, level-up and break-limit amounts for this item.
				// Sub stats also add their power-up amount, looked up by PowerUpSubStatTableId.
				result.Value += tableData.GetValue(type, item.Grade);
				result.Value += tableData.GetLevelUpValue(type, item.Grade, item.Level);
				result.Value += tableData.GetBreakLimitValue(type, item.Grade, item.BreakLimitCount);

				if (subStatInfo != null) {
					result.Value += tableData.GetPowerUpValue(type, item.Grade, subStatInfo.PowerUpSubStatTableId);
				}
				return result;
			}
			return null;
		}

		/// <summary>
		/// 장비 아이템의 세트버프 스킬 리스트
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public static List<ISkillInfo> GetEquipItemSetBuffSkillList(EquipItem[] items)
		{
			List<ISkillInfo> setBuffSkillList = new List<ISkillInfo>();
			Dictionary<int, int> equippedItemSetDictionary = GetEquipItemSetCount(items);
			// Piece counts are keyed by set table id, while boost levels are keyed by set skill
			// id, which is why the boost lookup below uses the skill's id.
			Dictionary<int, int> equippedItemBoostSetDictionary = GetEquipItemBoostSetLevel(items);

			foreach (var pair in equippedItemSetDictionary) {
				int setCount = pair.Value;
				IItemSetTableData itemSetTableData = mStatConfig.GetItemSetTable(pair.Key);
				if (itemSetTableData == null) {
					mStatConfig.LogError("Invalid Set Item Id:{0}", pair.Key);
					continue;
				}

				ISkillInfo skillInfo = itemSetTableData.GetSkillInfo();
				// A set with no skill, or with a non-positive skill id, gives no buff.
				if (skillInfo == null || skillInfo.SkillTableId <= 0) {
					continue;
				}

				if (equippedItemBoostSetDictionary.ContainsKey(skillInfo.SkillTableId)) {
					// A boosted set uses a clone of its skill built with the highest boost level
					// among the equipped items.
					skillInfo = skillInfo.CloneSkillInfo(equippedItemBoostSetDictionary[skillInfo.SkillTableId]);
				}

				// The same skill instance is added once per complete set. For example, 5 pieces
				// with RequireParts 2 add it twice, and 1 piece adds nothing.
				int buffCount = GetSetBuffApplyCount(setCount, itemSetTableData.RequireParts);
				for (int j = 0; j < buffCount; j++) {
					setBuffSkillList.Add(skillInfo);
				}
			}

			return setBuffSkillList;
		}
		
		/// <summary>
		/// 세트 버프가 적용 되는 개수 계산
		/// </summary>
		/// <param name="count">캐릭터가 장착한 세트 부품 갯수 </param>
		/// <param name="requireCount">풀셋 갯수</param>
		/// <returns></returns>
		static int GetSetBuffApplyCount(int count, int requireCount) {
			// Zero or negative inputs give 0, which also keeps requireCount from being a zero
			// divisor. The integer division drops partial sets.
			if (count <= 0 || requireCount <= 0) {
				return 0;
			}

			return count / requireCount;
		}
		
		/// <summary>
		/// 착용중인 아이템의 세트별 부품 갯수 리스트
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public static Dictionary<int, int> GetEquipItemSetCount(EquipItem[] items)
		{
			// Null slots and items with a non-positive set id are ignored; each remaining item
			// adds one to its set's count.
			Dictionary<int, int> itemSetDictionary = new Dictionary<int, int>();
			for (int i = 0; i < items.Length; i++) {
				EquipItem item = items[i];
				if (null == item)
					continue;

				int setItemId = item.ItemSetTableId;
				if (setItemId <= 0)
					continue;

				if (itemSetDictionary.ContainsKey(setItemId)) {
					itemSetDictionary[setItemId]++;
				} else {
					itemSetDictionary[setItemId] = 1;
				}
			}
			return itemSetDictionary;
		}
		
		/// <summary>
		/// 착용중인 아이템의 부스트할 세트 레벨 리스트 반환
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public static Dictionary<int, int> GetEquipItemBoostSetLevel(EquipItem[] items) {
			// Items with no table row or a non-positive boost level are skipped. When several
			// items boost the same set skill, the highest level is kept.
			Dictionary<int, int> boostItemSetDictionary = new Dictionary<int, int>();
			for (int i = 0; i < items.Length; i++) {
				EquipItem item = items[i];
				if (null == item || item.ItemTableId <= 0)
					continue;

				IItemTableData itemTableData = mStatConfig.GetItemTable(item.ItemTableId);
				if (null == itemTableData || itemTableData.GetBoostItemSetLevel() <= 0)
					continue;

				int setSkillId = itemTableData.GetBoostItemSetSkillId();
				int boostSetLevel = itemTableData.GetBoostItemSetLevel();

				if (boostItemSetDictionary.ContainsKey(setSkillId)) {
					boostItemSetDictionary[setSkillId] = Math.Max(boostItemSetDictionary[setSkillId], boostSetLevel);
				} else {
					boostItemSetDictionary.Add(setSkillId, boostSetLevel);
				}
			}
			return boostItemSetDictionary;
		}

		/// <summary>
		/// 길드 스킬 효과 리스트
		/// </summary>
		/// <param name="guildSkillLevelList"></param>
		/// <returns></returns>
		public static List<ISkillInfo> GetGuildSkillList(List<byte> guildSkillLevelList) {
			// Null input gives an empty list. The list index is the guild skill slot and the byte
			// value its level, with 0 skipped.
			List<ISkillInfo> skillList = new List<ISkillInfo>();
			if (guildSkillLevelList == null) {
				return skillList;
			}

			for (int slotIndex = 0; slotIndex < guildSkillLevelList.Count; ++slotIndex) {
				int level = guildSkillLevelList[slotIndex];
				if (level > 0) {
					ISkillInfo skillInfo = mStatConfig.GetGuildSkillInfo(slotIndex, level);
					if (skillInfo != null) {
						skillList.Add(skillInfo);
					} else {
						// Missing skill info is logged with a 1-based slot number, and that slot
						// is left out.
						mStatConfig.LogError("{0}'st GuildSkill Info Missing.", slotIndex + 1);
					}
				}
			}
			return skillList;
		}

		/// <summary>
		/// 케릭터 목록에서 추출한 파티 버프 스킬 목록 반환
		/// </summary>
		/// <param name="characters"></param>
		/// <param name="stageType"></param>
		/// <returns></returns>
		public static List<ISkillInfo> GetPartyBuffSkillList(List<ICharacter> characters, StageType stageType) {
			// Null input gives an empty list; otherwise the FRIEND or ALLY passives of every
			// member are gathered.
			List<ISkillInfo> partyBuffSkillList = new List<ISkillInfo>();

			if (null == characters) {
				return partyBuffSkillList;
			}

			for (int i=0; i<characters.Count; ++i) {
				List<ISkillInfo> passiveSkills = characters[i].PassiveSkills;
				for (int j = 0; j < passiveSkills.Count; ++j) {
					ISkillInfo passive = passiveSkills[j];
					// Only skills with level 1 or more, active in this stage type and aimed at
					// FRIEND or ALLY qualify.
					if (passive.Level < 1) {
						continue;
					}

					if (!passive.GetActivationInContents(stageType)) {
						continue;
					}

					if (!IsPartySkill(passive.GetSkillTarget())) {
						continue;
					}

					// A skill that does not always stack is matched against earlier non-stacking
					// entries with the same first-effect type, target stat, base stat, stat
					// condition and count condition. The higher first-effect amount wins, and a
					// tie keeps the earlier entry. Always-stacking skills are appended without
					// checks.
					if (!passive.StackAlways) {
						ISkillInfo buffSkill = partyBuffSkillList.Find((p) => {
							if (false == p.StackAlways) {
								if (p.GetEffectType(0) == passive.GetEffectType(0)
								    && p.GetTargetStatType(0) == passive.GetTargetStatType(0)
								    && p.GetBaseStatType(0) == passive.GetBaseStatType(0)) {
									if (p.GetStatCondition(0).Equals(passive.GetStatCondition(0)) && p.GetCountCondition(0).Equals(passive.GetCountCondition(0))) {
										return true;
									}
								}
							}

							return false;
						});

						if (null != buffSkill) {
							if (passive.GetEffectAmount(0) <= buffSkill.GetEffectAmount(0)) {
								continue;
							} else {
								partyBuffSkillList.Remove(buffSkill);
							}
						}
					}

					partyBuffSkillList.Add(passive);
				}
			}
			return partyBuffSkillList;
		}
		
		/// <summary>
		/// 케릭터 목록으로 카운트할 수 있는 조건의 파티 버프 패시브 스킬 목록 반환
		/// </summary>
		public static List<ISkillInfo> GetPartyCountBuffSkillList(List<ISkillInfo> passiveSkills, SharedCountStatSet countStatSet, StageType stageType) {
			// Keeps a member's non-party passives whose first effect has a count condition, and
			// only those for which the party counts give an apply value above zero.
			List<ISkillInfo> partyCountBuffSkillList = new List<ISkillInfo>();

			for (int i = 0; i < passiveSkills.Count; ++i) {
				ISkillInfo skillInfo = passiveSkills[i];
				if (skillInfo.Level < 1) {
					continue;
				}
				if (!skillInfo.GetActivationInContents(stageType)) {
					continue;
				}
				if (IsPartySkill(skillInfo.GetSkillTarget())) {
					continue;
				}
				KeyValuePair<SkillTargetCondition, int> countCond = skillInfo.GetCountCondition(0);
				if (countCond.Key == SkillTargetCondition.NONE) {
					continue;
				}

				int condMinMember = skillInfo.GetCountMinMember(0);
				int condMaxApplyCount = skillInfo.GetCountMinMember(0);
				int condApplyValue = GetCountConditionApplyValue(countStatSet, countCond, condMinMember, condMaxApplyCount);
				if (0 < condApplyValue) {
					partyCountBuffSkillList.Add(skillInfo);
				}
			}
			return partyCountBuffSkillList;
		}
		
		/// <summary>
		/// 캐릭터 목록으로 카운트할 수 있는 조건의 파티 버프 패시브 스킬 목록 반환
		/// </summary>
		public static List<ISkillInfo> GetPartyCountBuffSkillList(ICharacter character, SharedCountStatSet countStatSet, StageType stageType) {
			// A null character or count set yields an empty list.
			if (character == null || countStatSet == null) {
				return new List<ISkillInfo>();
			}
			return GetPartyCountBuffSkillList(character.PassiveSkills, countStatSet, stageType);
		}
		
		/// <summary>
		/// 캐릭터 목록으로 카운트할 수 있는 조건의 파티 버프 패시브 스킬 목록 반환
		/// </summary>
		public static List<ISkillInfo> GetPartyCountBuffSkillList(List<ICharacter> characters, SharedCountStatSet countStatSet, StageType stageType) {
			List<ISkillInfo> partyBuffSkillList = new List<ISkillInfo>();
			if (null == characters || countStatSet == null) {
				return partyBuffSkillList;
			}
			for (int i=0; i<characters.Count; ++i) {
				// Each member's list is appended as is, with no deduplication across members.
				partyBuffSkillList.AddRange(GetPartyCountBuffSkillList(characters[i], countStatSet, stageType));
			}
			return partyBuffSkillList;
		}

		/// <summary>
		/// 케릭터 목록이 가진 각 속성수
		/// </summary>
		/// <param name="characters"></param>
		/// <returns></returns>
		public static SharedCountStatSet GetPartyCountStatSet(List<ICharacter> characters) {
			// Null input gives an empty count set. Each member is recorded under its attribute,
			// role, race and class.
			SharedCountStatSet countStatSet = new SharedCountStatSet();

			if (null == characters) {
				return countStatSet;
			}

			for (int i=0; i<characters.Count; ++i) {
				ICharacter character = characters[i];
				countStatSet.AddAttributeCount(character.Attribute);
				countStatSet.AddRoleCount(character.Role);
				countStatSet.AddRaceCount(character.Race);
				countStatSet.AddClassCount(character.Class);
			}

			return countStatSet;
		}

		/// <summary>
		/// 특정 스킬의 패시브 효과 수치값을 케릭터에 적용 아이템에 대입한다.
		/// </summary>
		public static int GetPassiveSkillEffectValue(ISkillInfo skillInfo, int index, SharedCountStatSet countStatSet) {
			// The base amount is multiplied by how many times the count condition is met. Effects
			// without a countable condition multiply by 1, and countable ones with a null count
			// set multiply by 0.
			int baseAmount = SharedCombatCalculator.GetSkillEffectBaseAmount(skillInfo, index);
			KeyValuePair<SkillTargetCondition, int> countCond = skillInfo.GetCountCondition(index);
			int condMinMember = skillInfo.GetCountMinMember(index);
			int condMaxApplyCount = skillInfo.GetCountMinMember(index);
			int condApplyValue = GetCountConditionApplyValue(countStatSet, countCond, condMinMember, condMaxApplyCount);

			return baseAmount * condApplyValue;
		}
		
		/// <summary>
		/// 파티 조건 스킬이 몇개가 적용되나?
		/// </summary>
		static int GetCountConditionApplyValue(SharedCountStatSet countStatSet, KeyValuePair<SkillTargetCondition, int> condition, int minMember, int maxApplyCount) {
			int condItemCount = 0;
			// Countable conditions read the party count at the condition's value. A null count set
			// leaves the count at 0, so such effects apply zero times.
			switch (condition.Key) {
				case SkillTargetCondition.ATTRIBUTE: {
					if (countStatSet != null) {
						condItemCount = countStatSet.AttributeCounts[condition.Value];
					}
				} break;
				case SkillTargetCondition.CLASS_TYPE: {
					if (countStatSet != null) {
						condItemCount = countStatSet.RoleCounts[condition.Value];
					}
				} break;
				case SkillTargetCondition.RACE: {
					if (countStatSet != null) {
						condItemCount = countStatSet.RaceCounts[condition.Value];
					}
				} break;
				case SkillTargetCondition.CLASS: {
					if (countStatSet != null) {
						condItemCount = countStatSet.ClassCounts[condition.Value];
					}
				} break;
				// Any other condition, NONE included, applies exactly once.
				default:
					return 1;
			}

			// The count is divided by the required member number, clamped to at least 1, and
			// capped by maxApplyCount when that is positive. For example, 5 members, minMember 2
			// and cap 3 give min(5/2, 3) = 2.
			int result = condItemCount / Math.Max(1, minMember);
			if (maxApplyCount > 0) {
				return Math.Min(result, maxApplyCount);
			} else {
				return result;
			}
		}

		/// <summary>
		/// 케릭터의 패시브 스킬과 파티 버프 스킬 능력치 추가
		/// </summary>
		/// <param name="passiveSkillList"></param>
		/// <param name="attribute"></param>
		/// <param name="classRole"></param>
		/// <param name="classType"></param>
		/// <param name="race"> </param>
		/// <param name="applyPartyBuff">파티 버프만 추출할지 여부</param>
		/// <returns></returns>
		public static SharedAdditionalStatList GetPassiveSkillStat(List<ISkillInfo> passiveSkillList, ClassAttribute attribute, ClassRole classRole, Class classType, Race race, StageType stageType, SharedCountStatSet countStatSet = null, bool applyPartyBuff = false) {
			// Builds one additional-stat entry for each qualifying effect of each qualifying
			// skill.
			SharedAdditionalStatList addStatList = new SharedAdditionalStatList();

			for(int i = 0; i < passiveSkillList.Count; i ++) {
				ISkillInfo passiveSkill = passiveSkillList[i];
				if (passiveSkill.Level < 1) {
					continue;
				}

				if (!passiveSkill.GetActivationInContents(stageType)) {
					continue;
				}
				//취득 조건이 있다면 패시브 효과에서 제외한다.
				if(passiveSkill.GetSkillCond() != SkillConditionType.NONE){
					continue;
				}

				// Each skill has up to three effect slots, read in order and stopped at the first
				// NONE. Only BUFF and DEBUFF effects become stats.
				for(int j = 0; j < 3; j ++) {
					EffectType effectType = passiveSkill.GetEffectType(j);
					if(effectType == EffectType.NONE){
						break;
					}
					if(effectType != EffectType.BUFF && effectType != EffectType.DEBUFF){
						continue;
					}
					// applyPartyBuff picks one side: false passes only non-party skills and true
					// only FRIEND or ALLY skills, so one call never counts a skill under both.
					if (IsPartySkill(passiveSkill.GetSkillTarget()) != applyPartyBuff) {
						continue;
					}

					if(!CheckTargetCondition(passiveSkill, attribute, classRole, classType, race)){
						continue;
					}

					StatType addStatType = passiveSkill.GetBaseStatType(j);
					StatType addTargetStatType = passiveSkill.GetTargetStatType(j);
					EffectFormulaType statAdditiveMethod = passiveSkill.GetEffectFormulaType(j);
					StatValueType statValueType;
					// ABSOLUTE and SELF_ADDITIVE formulas become flat POINT values; every other
					// formula becomes a per-mille value applied in GetAdditionalStat.
					if (statAdditiveMethod == EffectFormulaType.ABSOLUTE || statAdditiveMethod == EffectFormulaType.SELF_ADDITIVE) {
						statValueType = StatValueType.POINT;
					} else {
						statValueType = StatValueType.PERMILLAGE;
					}

					KeyValuePair<SkillTargetCondition, int> statConditionPair = passiveSkill.GetStatCondition(j);
					KeyValuePair<SkillTargetCondition, int> countCond = passiveSkill.GetCountCondition(j);

					int addStatValue = GetPassiveSkillEffectValue(passiveSkill, j, countStatSet);
					// A debuff uses the same amount negated, so it subtracts through the same
					// path.
					if (EffectType.DEBUFF == effectType) {
						addStatValue *= -1;
					}

					SharedAdditionalStatData addStat = new SharedAdditionalStatData(addStatType, addTargetStatType, statValueType, addStatValue, statConditionPair.Key, statConditionPair.Value, countCond.Key, countCond.Value);
					addStatList.AddStat(addStat);
				}
			}
			return addStatList;
		}

		/// <summary>
		/// 기본 스텟에 장비 조건과 스킬 버프까지 적용된 최종 수치를 반환
		/// </summary>
		/// <param name="baseStat"></param>
		/// <param name="skillList"></param>
		/// <param name="attribute"></param>
		/// <param name="classRole"></param>
		/// <param name="classType"></param>
		/// <param name="race"> </param>
		/// <returns></returns>
		public static SharedStat GetAddedSkillStat(SharedStat baseStat, List<ISkillInfo> skillList, ClassAttribute attribute, ClassRole classRole, Class classType, Race race, StageType stageType) {
			// Treats the skills as non-party passives with no count set, and returns only the
			// bonus over baseStat.
			SharedAdditionalStatList addStatList = GetPassiveSkillStat(skillList, attribute, classRole, classType, race, stageType);
			return GetAdditionalStat(baseStat, addStatList);
		}

		/// <summary>
		/// Checks only the skill's single target condition, comparing its value with the matching
		/// enum's integer value. NONE, or any other condition, accepts every character.
		/// </summary>
		public static bool CheckTargetCondition(ISkillInfo skillInfo, ClassAttribute attribute, ClassRole classRole, Class classType, Race race) {
			KeyValuePair<SkillTargetCondition, int> targetCond = skillInfo.GetTargetCondition();
			switch (targetCond.Key) {
				case SkillTargetCondition.ATTRIBUTE: {
					return (targetCond.Value == (int)attribute);
				}

				case SkillTargetCondition.CLASS_TYPE: {
					return (targetCond.Value == (int)classRole);
				}

				case SkillTargetCondition.CLASS: {
					return (targetCond.Value == (int)classType);
				}

				case SkillTargetCondition.RACE: {
					return (targetCond.Value == (int)race);
				}
				
				case SkillTargetCondition.NONE:
				default: {
					return true;
				}
			}
		}

		/// <summary>
		/// FRIEND and ALLY are the targets this class treats as party buffs, in both the list
		/// builders and the stat filter.
		/// </summary>
		static bool IsPartySkill(SkillTarget type) {
			if (type == SkillTarget.FRIEND || type == SkillTarget.ALLY) {
				return true;
			}
			return false;
		}

		#endregion Methods
	}
}
