/*
 * World boss event definition: id, name, open and close dates, reward type, boss name and id, and
 * an end random time.
 */
using System;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class ICWorldBossEventInfo
	{
		public int Id;
		public string Name;
		public DateTime OpenDate;
		public DateTime CloseDate;
		public string RewardType;
		public string WorldBossName;
		public int WorldBossId;
		public int EndRandomTime;
	}
}
