/*
 * Guild war deck: the player's summary info plus the player-class and NPC lineups.
 */
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class GuildWarDeck
	{
		public TinyPartyPcDataInfo PcInfo;
		public List<TinyPartyPcClassInfo> PcList;
		public List<TinyPartyNpcClassInfo> NpcList;
	}
}
