/*
 * Town battle object that wraps an NPC's cache data.
 */
using ProtoBuf;

namespace SytaVia
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class TownBattleObjectNpc : TownBattleObjectBase
	{
		public NpcCacheData NpcCacheData;
	}
}
