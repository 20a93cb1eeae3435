/*
 * Static arithmetic helpers: two-handed weapon check, price rounding, gem cost to finish a timer,
 * town destruction percentage, and point-to-gem conversion.
 */
using System;

namespace SytaVia
{
	public static class SharedCalculator
	{
		public static bool IsTwoHandWeapon(ItemEquipType type)
		{
			switch (type)
			{
				case ItemEquipType.POLEARM:
				case ItemEquipType.BOW:
				case ItemEquipType.ROD:
				case ItemEquipType.KNUCKLE:
					return true;
				default:
					return false;
			}
		}

		public static int GetProductPrice(int amount, double price)
		{
			// Math.Round by default sends midpoints to the even neighbour: 3 * 0.5 = 1.5 gives 2,
			// and 5 * 0.5 = 2.5 also gives 2.
			return (int)Math.Round(amount * price);
		}

		public static int GetInstantCompletePrice(double remainTotalSeconds, double standardMinute)
		{
			int gemCount = 0;
			if (standardMinute != 0)
			{
				// Seconds become minutes, are divided by the per-gem minutes and are rounded up.
				// For example, 150 seconds at 1 minute gives ceil(2.5) = 3. A standard of zero
				// returns 0.
				gemCount = (int)Math.Ceiling(remainTotalSeconds / standardMinute / 60);
			}

			return gemCount;
		}

		public static int GetTownBattleDestroyRate(int destroyLevel, int totalBuildingLevel)
		{
			// Truncated integer percentage. A total of 0 or less counts as 1, so it never divides
			// by zero; for example, 3 of 8 gives 37.
			return destroyLevel * 100 / Math.Max(totalBuildingLevel, 1);
		}

		public static int GetGemCountFromPoint(double point)
		{
			// The cast truncates toward zero, so any remainder below one full divisor yields no
			// gem.
			return (int)(point / 604800d);
		}
	}
}
