/*
 * Tracks ATK and DEF bonuses grouped four ways: by class attribute, class role, class and race.
 * Each group is a dictionary from the enum's int value to a SharedBonusStat. Because
 * SharedBonusStat is a struct, every update reads an entry out, changes the copy and stores it
 * back. Sets merge with +, which walks each enum's range and sums both sides into a fresh set.
 * AddBonusStat routes a condition and index to the matching group after a range check.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public struct SharedBonusStat
	{
		public int ATK;
		public int DEF;

		/// <summary>
		/// Negative components subtract; for example (5,5) + (-3,2) gives (2,7).
		/// </summary>
		public static SharedBonusStat operator + (SharedBonusStat left, SharedBonusStat right)
		{
			SharedBonusStat ret = new SharedBonusStat();
			ret.ATK = left.ATK + right.ATK;
			ret.DEF = left.DEF + right.DEF;
			return ret;
		}

		/// <summary>
		/// Only ATK and DEF change; any other stat type is ignored. On a copy read from a
		/// dictionary, this does not touch the stored entry until the copy is written back.
		/// </summary>
		public void AddValue(StatType statType, int value)
		{
			switch (statType)
			{
				case StatType.ATK:
					ATK += value;
					break;
				case StatType.DEF:
					DEF += value;
					break;
			}
		}

		/// <summary>
		/// True only when both components are zero. The add methods use it to skip empty stats, so
		/// no key is created for them.
		/// </summary>
		public bool IsEmpty()
		{
			if (ATK != 0) return false;
			if (DEF != 0) return false;
			return true;
		}
	}

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SharedBonusStatSet: ICloneable
	{
		public Dictionary<int, SharedBonusStat> AttributeStats = new Dictionary<int, SharedBonusStat>();
		public Dictionary<int, SharedBonusStat> RoleStats = new Dictionary<int, SharedBonusStat>();
		public Dictionary<int, SharedBonusStat> ClassStats = new Dictionary<int, SharedBonusStat>();
		public Dictionary<int, SharedBonusStat> RaceStats = new Dictionary<int, SharedBonusStat>();

		public SharedBonusStatSet() {}

		/// <summary>
		/// Copies each dictionary into a new one. The values are structs, so entries are copied as
		/// well and later changes to the clone never reach the original.
		/// </summary>
		public object Clone()
		{
			SharedBonusStatSet newInstance = new SharedBonusStatSet();
			newInstance.AttributeStats = new Dictionary<int, SharedBonusStat>(this.AttributeStats);
			newInstance.RoleStats = new Dictionary<int, SharedBonusStat>(this.RoleStats);
			newInstance.ClassStats = new Dictionary<int, SharedBonusStat>(this.ClassStats);
			newInstance.RaceStats = new Dictionary<int, SharedBonusStat>(this.RaceStats);
			return newInstance;
		}

		/// <summary>
		/// A missing key yields an all-zero stat instead of failing. The four overloads differ only
		/// in which dictionary they read.
		/// </summary>
		public SharedBonusStat GetSharedBonusStat(ClassAttribute key)
		{
			SharedBonusStat ret;
			if (AttributeStats.TryGetValue((int)key, out ret)) return ret;
			return new SharedBonusStat();
		}

		public SharedBonusStat GetSharedBonusStat(ClassRole key)
		{
			SharedBonusStat ret;
			if (RoleStats.TryGetValue((int)key, out ret)) return ret;
			return new SharedBonusStat();
		}

		public SharedBonusStat GetSharedBonusStat(Class key)
		{
			SharedBonusStat ret;
			if (ClassStats.TryGetValue((int)key, out ret)) return ret;
			return new SharedBonusStat();
		}

		public SharedBonusStat GetSharedBonusStat(Race key)
		{
			SharedBonusStat ret;
			if (RaceStats.TryGetValue((int)key, out ret)) return ret;
			return new SharedBonusStat();
		}

		/// <summary>
		/// Sums into the stored entry. The compound += reads, adds and writes back the whole
		/// struct; for example, a stored (1,0) plus (0,4) leaves (1,4).
		/// </summary>
		public void AddSharedBonusStat(ClassAttribute key, SharedBonusStat stat)
		{
			if (stat.IsEmpty()) return;
			// The indexer's read inside += throws on a missing key, so a zero entry must exist
			// first.
			if (false == AttributeStats.ContainsKey((int)key)) AttributeStats[(int)key] = new SharedBonusStat();
			AttributeStats[(int)key] += stat;
		}

		public void AddSharedBonusStat(ClassRole key, SharedBonusStat stat)
		{
			if (stat.IsEmpty()) return;
			if (false == RoleStats.ContainsKey((int)key)) RoleStats[(int)key] = new SharedBonusStat();
			RoleStats[(int)key] += stat;
		}

		public void AddSharedBonusStat(Class key, SharedBonusStat stat)
		{
			if (stat.IsEmpty()) return;
			if (false == ClassStats.ContainsKey((int)key)) ClassStats[(int)key] = new SharedBonusStat();
			ClassStats[(int)key] += stat;
		}

		/// <summary>
		/// A zero value returns early and creates no key. A stat type other than ATK or DEF still
		/// creates a zero entry for a new key. The read, modify and store sequence is needed
		/// because the struct taken from the dictionary is a copy.
		/// </summary>
		public void AddSharedBonusStat(ClassAttribute key, StatType statType, int value)
		{
			if (value == 0) return;
			if (!AttributeStats.ContainsKey((int)key)) AttributeStats[(int)key] = new SharedBonusStat();
			SharedBonusStat stat = AttributeStats[(int)key];
			stat.AddValue(statType, value);
			AttributeStats[(int)key] = stat;
		}

		public void AddSharedBonusStat(ClassRole key, StatType statType, int value)
		{
			if (value == 0) return;
			if (!RoleStats.ContainsKey((int)key)) RoleStats[(int)key] = new SharedBonusStat();
			SharedBonusStat stat = RoleStats[(int)key];
			stat.AddValue(statType, value);
			RoleStats[(int)key] = stat;
		}

		public void AddSharedBonusStat(Class key, StatType statType, int value)
		{
			if (value == 0) return;
			if (!ClassStats.ContainsKey((int)key)) ClassStats[(int)key] = new SharedBonusStat();
			SharedBonusStat stat = ClassStats[(int)key];
			stat.AddValue(statType, value);
			ClassStats[(int)key] = stat;
		}

		public void AddSharedBonusStat(Race key, StatType statType, int value)
		{
			if (value == 0) return;
			if (!RaceStats.ContainsKey((int)key)) RaceStats[(int)key] = new SharedBonusStat();
			SharedBonusStat stat = RaceStats[(int)key];
			stat.AddValue(statType, value);
			RaceStats[(int)key] = stat;
		}

		public void AddSharedBonusStat(Race key, SharedBonusStat stat)
		{
			if (stat.IsEmpty()) return;
			if (false == RaceStats.ContainsKey((int)key)) RaceStats[(int)key] = new SharedBonusStat();
			RaceStats[(int)key] += stat;
		}

		/// <summary>
		/// A null left gives an empty set even when right holds data. A null right returns left
		/// itself, not a copy. Otherwise the result is new and neither operand changes. For every
		/// enum value the loops ask both sides; absent keys read as zero and are skipped, so a key
		/// appears in the result only if some side holds a non-zero stat for it.
		/// </summary>
		public static SharedBonusStatSet operator + (SharedBonusStatSet left, SharedBonusStatSet right)
		{
			if (left == null) return new SharedBonusStatSet();
			if (right == null) return left;

			SharedBonusStatSet ret = new SharedBonusStatSet();

			// Only keys inside each enum's range up to COUNT are carried over; any other keys are
			// dropped.
			for (ClassAttribute iter = ClassAttribute.NEUTRAL; iter < ClassAttribute.MAX; iter++)
			{
				ret.AddSharedBonusStat(iter, left.GetSharedBonusStat(iter));
				ret.AddSharedBonusStat(iter, right.GetSharedBonusStat(iter));
			}

			for (ClassRole iter = ClassRole.TANK; iter < ClassRole.ALL; iter++)
			{
				ret.AddSharedBonusStat(iter, left.GetSharedBonusStat(iter));
				ret.AddSharedBonusStat(iter, right.GetSharedBonusStat(iter));
			}

			for (Class iter = Class.WARRIOR; iter < Class.MAX; iter++)
			{
				ret.AddSharedBonusStat(iter, left.GetSharedBonusStat(iter));
				ret.AddSharedBonusStat(iter, right.GetSharedBonusStat(iter));
			}

			for (Race iter = Race.HUMAN; iter < Race.MAX; iter++)
			{
				ret.AddSharedBonusStat(iter, left.GetSharedBonusStat(iter));
				ret.AddSharedBonusStat(iter, right.GetSharedBonusStat(iter));
			}

			return ret;
		}

		/// <summary>
		/// ATTRIBUTE, CLASS_TYPE, CLASS and RACE route to the attribute, role, class and race
		/// groups respectively; any other condition does nothing. Each case ignores an index at or
		/// above its enum's bound (ALL for roles, MAX otherwise). For example, under CLASS_TYPE an
		/// index equal to (int)ClassRole.ALL is dropped.
		/// </summary>
		public void AddBonusStat(SkillTargetCondition condition, int typeIndex, StatType statType, int value)
		{
			if (typeIndex < 0) return;

			switch (condition)
			{
				case SkillTargetCondition.ATTRIBUTE:
				{
					if (typeIndex < 0 || typeIndex >= (int)ClassAttribute.MAX) return;
					ClassAttribute index = (ClassAttribute)typeIndex;
					AddSharedBonusStat(index, statType, value);
				}
				break;
				case SkillTargetCondition.CLASS_TYPE:
				{
					if (typeIndex < 0 || typeIndex >= (int)ClassRole.ALL) return;
					ClassRole index = (ClassRole)typeIndex;
					AddSharedBonusStat(index, statType, value);
				}
				break;
				case SkillTargetCondition.CLASS:
				{
					if (typeIndex < 0 || typeIndex >= (int)Class.MAX) return;
					Class index = (Class)typeIndex;
					AddSharedBonusStat(index, statType, value);
				}
				break;
				case SkillTargetCondition.RACE:
				{
					if (typeIndex < 0 || typeIndex >= (int)Race.MAX) return;
					Race index = (Race)typeIndex;
					AddSharedBonusStat(index, statType, value);
				}
				break;
			}
		}
	}
}
