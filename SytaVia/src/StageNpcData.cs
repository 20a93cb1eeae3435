/*
 * Groups an owner's PC id and name with a list of NPC cache entries; the list starts out null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class StageNpcData
	{
		public long OwnerPcId;
		public string OwnerName;
		public List<NpcCacheData> NpcList;
	}
}
