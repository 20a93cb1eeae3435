/*
 * Land event history entry: stage type, monster level, issue time and the players involved, each
 * with id, name and a byte-sized level.
 */
using System;
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandEventHistory
	{
		public LandEventStageType Type;
		public byte MonsterLevel;
		public DateTime IssueTime;
		public List<LandEventHistoryPcInfo> LandEventHistoryPcInfoList;
	}

	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class LandEventHistoryPcInfo
	{
		public long PcId;
		public string Name;
		public byte Level;
	}	
}
