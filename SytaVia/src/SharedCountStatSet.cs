/*
 * Tallies entries per attribute, role, race and class, each array indexed by the enum's integer
 * value; negative values are ignored.
 */
namespace SytaVia
{
	public class SharedCountStatSet
	{
		public int[] AttributeCounts = new int[(int)ClassAttribute.MAX];
		/// <summary>
		/// Only negative values are filtered, so a value at or beyond an array's length, such as
		/// ClassRole.ALL here, throws IndexOutOfRangeException.
		/// </summary>
		public int[] RoleCounts = new int[(int)ClassRole.ALL];
		public int[] RaceCounts = new int[(int)Race.MAX];
		public int[] ClassCounts = new int[(int)Class.MAX];

		public void AddAttributeCount(ClassAttribute attribute)
		{
			int index = (int)attribute;
			if (index < 0) return;

			AttributeCounts[index]++;
		}

		public void AddRoleCount(ClassRole role)
		{
			int index = (int)role;
			if (index < 0) return;

			RoleCounts[index]++;
		}

		public void AddRaceCount(Race race)
		{
			int index = (int)race;
			if (index < 0) return;

			RaceCounts[index]++;
		}

		public void AddClassCount(Class classType)
		{
			int index = (int)classType;
			if (index < 0) return;

			ClassCounts[index]++;
		}
	}
}
