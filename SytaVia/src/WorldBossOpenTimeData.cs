/*
 * World boss schedule held as arrays of opening and closing weekdays and times.
 */
using System;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class WorldBossOpenTimeData
	{
		public DayOfWeek[] OpenDate;
		public int[] OpenTime;
		public DayOfWeek[] CloseDate;
		public int[] CloseTime;
	}
}
