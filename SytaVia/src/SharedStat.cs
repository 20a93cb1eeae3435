/*
 * Holds a set of numeric combat, rune, gathering and PvP stats plus a nested set of conditional
 * bonus stats, serialized with protobuf-net. Stat sets are combined with the + operator, which
 * clones the left operand and adds the right one field by field, so neither operand is changed.
 * Single modifiers come in through SetStat, which sends a keyed value either into BonusStats or
 * into one base field via AddStat.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
	/// <summary>
	/// Every field is serialized implicitly, BonusStats included, so adding, removing or renaming a
	/// field can change how stored data maps back onto this class.
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SharedStat : ICloneable
	{
		public int MAX_HP;
		/// <summary>
		/// When + has a non-null right operand, this is not summed but reset to the new MAX_HP.
		/// </summary>
		public int CUR_HP;
		public int HP_REGEN;
		public int ATK;
		public int DEF;
		public int DEF_PENETRATION;
		public int ATK_SPEED;
		public int MV_SPEED;
		public int CRI;
		public int CRI_DMG_RATE;
		public int ACC;
		public int EVA;
		public int BLK;
		public int PARRY;
		public int RESISTANCE;
		public int CRI_RESISTANCE;
		public int SKILL_ACC;
		public int HATE_RATE;
		public int SUB_MAX_HP_REGEN;
		public int SKILL_DMG_RATE;
		public int HEAL_BY_DMG_RATE;
		public int HEAL_BONUS_RATE;
		public int RECEIVE_HEAL_BONUS_RATE;
		/// <summary>
		/// The only float stat; + sums it, but AddStat has no case for it.
		/// </summary>
		public float ATK_DELAY;
		public int MAX_RUNE;
		/// <summary>
		/// When + has a non-null right operand, this is reset to the new MAX_RUNE, like CUR_HP.
		/// </summary>
		public int CUR_RUNE;
		public int TREASURE_CHEST;
		public int INCREASE_FOOD_GATHERING;
		public int INCREASE_RESOURCE_GATHERING;
		public int FOOD_GATHERING_SPEED;
		public int RESOURCE_GATHERING_SPEED;
		public int NO_DEF_RATE;
		public int NO_DEF_RATE_RESISTANCE;
		public int PVP_ATK;
		public int PVP_DEF;
		public int TOWNBATTLE_ATK;
		public int TOWNBATTLE_DEF;

		/// <summary>
		/// Starts as a fresh set on every construction and is deep-copied by Clone.
		/// </summary>
		public SharedBonusStatSet BonusStats = new SharedBonusStatSet();

		public SharedStat()
		{
		}

		/// <summary>
		/// MemberwiseClone copies the value fields but shares the BonusStats reference, so it is
		/// replaced with its own clone. Without that, the += on BonusStats inside + could act on
		/// the left operand's set.
		/// </summary>
		public object Clone()
		{
			SharedStat sharedStat = MemberwiseClone() as SharedStat;
			sharedStat.BonusStats = (BonusStats.Clone() as SharedBonusStatSet);

			return sharedStat;
		}

		public static SharedStat operator +(SharedStat left, SharedStat right)
		{
			// A null left is treated as an all-zero stat set, so right's values are kept.
			if (left == null)
			{
				// If right is also null, this evaluates new SharedStat() + null, which returns a
				// clone of a default stat set.
				return new SharedStat() + right;
			}

			SharedStat sharedStat = left.Clone() as SharedStat;
			if (right == null)
			{
				// Here CUR_HP and CUR_RUNE keep left's values, because the reset below is skipped.
				return sharedStat;
			}
			sharedStat.MAX_HP += right.MAX_HP;
			// For example, left MAX_HP 100 with CUR_HP 40 plus right MAX_HP 50 gives MAX_HP 150
			// and CUR_HP 150. Right's CUR_HP is ignored.
			sharedStat.CUR_HP = sharedStat.MAX_HP;
			sharedStat.HP_REGEN += right.HP_REGEN;
			sharedStat.ATK += right.ATK;
			sharedStat.DEF += right.DEF;
			sharedStat.DEF_PENETRATION += right.DEF_PENETRATION;
			sharedStat.ATK_SPEED += right.ATK_SPEED;
			sharedStat.MV_SPEED += right.MV_SPEED;
			sharedStat.CRI += right.CRI;
			sharedStat.CRI_DMG_RATE += right.CRI_DMG_RATE;
			sharedStat.ACC += right.ACC;
			sharedStat.EVA += right.EVA;
			sharedStat.BLK += right.BLK;
			sharedStat.PARRY += right.PARRY;
			sharedStat.RESISTANCE += right.RESISTANCE;
			sharedStat.CRI_RESISTANCE += right.CRI_RESISTANCE;
			sharedStat.SKILL_ACC += right.SKILL_ACC;
			sharedStat.HATE_RATE += right.HATE_RATE;
			sharedStat.ATK_DELAY += right.ATK_DELAY;
			sharedStat.MAX_RUNE += right.MAX_RUNE;
			sharedStat.CUR_RUNE = sharedStat.MAX_RUNE;
			sharedStat.TREASURE_CHEST += right.TREASURE_CHEST;
			sharedStat.INCREASE_FOOD_GATHERING += right.INCREASE_FOOD_GATHERING;
			sharedStat.INCREASE_RESOURCE_GATHERING += right.INCREASE_RESOURCE_GATHERING;
			sharedStat.FOOD_GATHERING_SPEED += right.FOOD_GATHERING_SPEED;
			sharedStat.RESOURCE_GATHERING_SPEED += right.RESOURCE_GATHERING_SPEED;
			sharedStat.SKILL_DMG_RATE += right.SKILL_DMG_RATE;
			sharedStat.HEAL_BY_DMG_RATE += right.HEAL_BY_DMG_RATE;
			sharedStat.HEAL_BONUS_RATE += right.HEAL_BONUS_RATE;
			sharedStat.RECEIVE_HEAL_BONUS_RATE += right.RECEIVE_HEAL_BONUS_RATE;
			sharedStat.SUB_MAX_HP_REGEN += right.SUB_MAX_HP_REGEN;
			// Uses SharedBonusStatSet's own + operator on the cloned set.
			sharedStat.BonusStats += right.BonusStats;
			sharedStat.NO_DEF_RATE += right.NO_DEF_RATE;
			sharedStat.NO_DEF_RATE_RESISTANCE += right.NO_DEF_RATE_RESISTANCE;
			sharedStat.PVP_ATK += right.PVP_ATK;
			sharedStat.PVP_DEF += right.PVP_DEF;
			sharedStat.TOWNBATTLE_ATK += right.TOWNBATTLE_ATK;
			sharedStat.TOWNBATTLE_DEF += right.TOWNBATTLE_DEF;

			return sharedStat;
		}

		/// <summary>
		/// Adds value to the base field that matches statType. A negative value lowers the stat.
		/// Any StatType with no case here, such as ATK_DELAY or CUR_HP, leaves the object
		/// unchanged. CUR_HP is not adjusted when MAX_HP grows here.
		/// </summary>
		public void AddStat(StatType statType, int value)
		{
			switch (statType)
			{
			case StatType.MAX_HP:
				MAX_HP += value;
				return;
			case StatType.ATK:
				ATK += value;
				return;
			case StatType.DEF:
				DEF += value;
				return;
			case StatType.DEF_PENETRATION:
				DEF_PENETRATION += value;
				return;
			case StatType.CRI:
				CRI += value;
				return;
			case StatType.CRI_DMG_RATE:
				CRI_DMG_RATE += value;
				return;
			case StatType.CRI_RESISTANCE:
				CRI_RESISTANCE += value;
				return;
			case StatType.EVA:
				EVA += value;
				return;
			case StatType.PARRY:
				PARRY += value;
				return;
			case StatType.BLK:
				BLK += value;
				return;
			case StatType.ACC:
				ACC += value;
				return;
			case StatType.RESISTANCE:
				RESISTANCE += value;
				return;
			case StatType.ATK_SPEED:
				ATK_SPEED += value;
				return;
			case StatType.MV_SPEED:
				MV_SPEED += value;
				return;
			case StatType.MAX_RUNE:
				MAX_RUNE += value;
				return;
			case StatType.TREASURE_CHEST:
				TREASURE_CHEST += value;
				return;
			case StatType.HP_REGEN:
				HP_REGEN += value;
				return;
			case StatType.INCREASE_FOOD_GATHERING:
				INCREASE_FOOD_GATHERING += value;
				return;
			case StatType.INCREASE_RESOURCE_GATHERING:
				INCREASE_RESOURCE_GATHERING += value;
				return;
			case StatType.FOOD_GATHERING_SPEED:
				FOOD_GATHERING_SPEED += value;
				return;
			case StatType.RESOURCE_GATHERING_SPEED:
				RESOURCE_GATHERING_SPEED += value;
				return;
			case StatType.NO_DEF_RATE:
				NO_DEF_RATE += value;
				return;
			case StatType.NO_DEF_RATE_RESISTANCE:
				NO_DEF_RATE_RESISTANCE += value;
				return;
			case StatType.SKILL_ACC:
				SKILL_ACC += value;
				return;
			case StatType.HATE_RATE:
				HATE_RATE += value;
				return;
			case StatType.SKILL_DMG_RATE:
				SKILL_DMG_RATE += value;
				return;
			case StatType.HEAL_BY_DMG_RATE:
				HEAL_BY_DMG_RATE += value;
				return;
			case StatType.HEAL_BONUS_RATE:
				HEAL_BONUS_RATE += value;
				return;
			case StatType.RECEIVE_HEAL_BONUS_RATE:
				RECEIVE_HEAL_BONUS_RATE += value;
				return;
			case StatType.SUB_MAX_HP_REGEN:
				SUB_MAX_HP_REGEN += value;
				return;
			case StatType.PVP_ATK:
				PVP_ATK += value;
				return;
			case StatType.PVP_DEF:
				PVP_DEF += value;
				return;
			case StatType.TOWNBATTLE_ATK:
				TOWNBATTLE_ATK += value;
				return;
			case StatType.TOWNBATTLE_DEF:
				TOWNBATTLE_DEF += value;
				return;
			}
		}

		/// <summary>
		/// Adds to existing values; it does not overwrite them.
		/// </summary>
		public void SetStat(SharedAdditionalStatKey addStatData, int value)
		{
			// A key with a target condition is stored only in BonusStats, indexed by condition,
			// target type index and stat type, and the base fields stay untouched.
			if (addStatData.TargetCondition != SkillTargetCondition.NONE)
			{
				BonusStats.AddBonusStat(addStatData.TargetCondition, addStatData.TargetTypeIndex, addStatData.TargetStatType, value);
				return;
			}
			AddStat(addStatData.TargetStatType, value);
		}
	}
}
