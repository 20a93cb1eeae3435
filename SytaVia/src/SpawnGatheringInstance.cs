/*
 * Spawn instance subtype carrying a list of gathering items; the list starts out null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class SpawnGatheringInstance : SpawnInstance
	{
		public List<GatheringItem> GatheringItemList;
	}
}
