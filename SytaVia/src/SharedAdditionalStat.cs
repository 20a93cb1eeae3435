/*
 * Accumulates additional stat bonuses keyed by base stat, target stat, value type and two
 * condition-and-index pairs. SharedAdditionalStatData bundles such a key with a value.
 * SharedAdditionalStatKeyComparer defines key equality field by field, and
 * SharedAdditionalStatList sums the values of equal keys in a dictionary built on that comparer.
 * The key class has no equality of its own, so entries merge only through this comparer.
 */
using System;
using System.Collections.Generic;

namespace SytaVia
{
	public class SharedAdditionalStatData
	{
		public SharedAdditionalStatKey Key;
		public int Value;

		public SharedAdditionalStatData(
			StatType baseStatType, 
			StatType targetStatType, 
			StatValueType valueType, 
			int value,
			SkillTargetCondition statCondtion = SkillTargetCondition.NONE,
			int statConditionValue = -1,
			SkillTargetCondition countCondtion = SkillTargetCondition.NONE,
			int countConditionValue = -1)
		{
			Key = new SharedAdditionalStatKey(baseStatType, targetStatType, valueType, statCondtion, statConditionValue, countCondtion, countConditionValue);
			Value = value;
		}

		/// <summary>
		/// Shorthand for a stat that feeds itself: base and target are the same stat, both
		/// conditions stay NONE with index -1, and the value defaults to 0.
		/// </summary>
		public SharedAdditionalStatData(StatType targetStatType, StatValueType valueType, int value = 0): this(targetStatType, targetStatType, valueType, value)
		{
		}
	}

	public class SharedAdditionalStatKey
	{
		public StatType BaseStatType;
		public StatType TargetStatType;
		public StatValueType ValueType;
		public SkillTargetCondition TargetCondition;
		public int TargetTypeIndex;
		public SkillTargetCondition CountCondition;
		public int CountTypeIndex;
		
		/// <summary>
		/// NONE with index -1 is the default for each condition pair when none is given. Two keys
		/// match only when all seven fields agree.
		/// </summary>
		public SharedAdditionalStatKey(
			StatType baseStatType, 
			StatType targetStatType, 
			StatValueType valueType,
			SkillTargetCondition targetCondition = SkillTargetCondition.NONE,
			int targetTypeIndex = -1,
			SkillTargetCondition countCondition = SkillTargetCondition.NONE,
			int countTypeIndex = -1)
		{
			BaseStatType = baseStatType;
			TargetStatType = targetStatType;
			ValueType = valueType;
			TargetCondition = targetCondition;
			TargetTypeIndex = targetTypeIndex;
			CountCondition = countCondition;
			CountTypeIndex = countTypeIndex;
		}
	}

	public class SharedAdditionalStatKeyComparer: IEqualityComparer<SharedAdditionalStatKey>
	{
		public SharedAdditionalStatKeyComparer(){}

		/// <summary>
		/// Both keys must be non-null, because their fields are read directly.
		/// </summary>
		public bool Equals(SharedAdditionalStatKey x, SharedAdditionalStatKey y)
		{
			return x.TargetStatType == y.TargetStatType
					&& x.BaseStatType == y.BaseStatType
					&& x.ValueType == y.ValueType
					&& x.TargetCondition == y.TargetCondition
					&& x.TargetTypeIndex == y.TargetTypeIndex
					&& x.CountCondition == y.CountCondition
					&& x.CountTypeIndex == y.CountTypeIndex;
		}

		/// <summary>
		/// Each field gets its own multiplier and the results are XORed. Every hashed field is also
		/// compared in Equals, so equal keys always hash alike. The index is scaled by 5 and added
		/// to its condition; for example, condition value 2 with index 1 contributes (2 + 5) *
		/// 717331.
		/// </summary>
		public int GetHashCode(SharedAdditionalStatKey x)
		{
			return ((int)x.TargetStatType) * 797
					^ ((int)x.BaseStatType) * 23911
					^ ((int)x.ValueType)
					^ ((((int)x.TargetCondition) + (x.TargetTypeIndex * 5)) * 717331)
					^ ((((int)x.CountCondition) + (x.CountTypeIndex * 5)) * 2152001);
		}
	}

	public class SharedAdditionalStatList
	{
		/// <summary>
		/// Built on the comparer, so distinct key instances with equal fields share one entry. The
		/// static comparer is initialized before any instance exists, so declaring it after this
		/// field is harmless.
		/// </summary>
		private Dictionary<SharedAdditionalStatKey, int> mStatList = new Dictionary<SharedAdditionalStatKey, int>(comparer);
		public SharedAdditionalStatList() {}

		static SharedAdditionalStatKeyComparer comparer = new SharedAdditionalStatKeyComparer();
		public void AddStat(SharedAdditionalStatData data)
		{
			if (data == null) return;
			AddStat(data.Key, data.Value);
		}

		/// <summary>
		/// Merges another list by adding each of its totals into this one, key by key.
		/// </summary>
		public void AddStat(SharedAdditionalStatList data)
		{
			if (data == null) return;

			foreach(var pair in data.mStatList)
			{
				AddStat(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// On a miss, TryGetValue leaves oldValue at 0, so the first add stores the value itself.
		/// Adding 3 and then 4 to one key stores 7.
		/// </summary>
		private void AddStat(SharedAdditionalStatKey key, int value)
		{
			int oldValue = 0; 
			mStatList.TryGetValue(key, out oldValue);
			mStatList[key] = oldValue + value;
		}

		/// <summary>
		/// Returns the live dictionary, not a copy, so any change the caller makes alters this
		/// list.
		/// </summary>
		public Dictionary<SharedAdditionalStatKey, int> GetAddStatDataList()
		{
			return mStatList;
		}
	}
}
