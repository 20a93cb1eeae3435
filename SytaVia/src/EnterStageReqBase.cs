/*
 * Traceable stage-entry request carrying player-class, NPC and guild-member id lists; subclasses
 * supply the packet id.
 */
using System.Collections.Generic;

namespace SytaVia
{
	[ProtoBuf.ProtoContract(ImplicitFields = ProtoBuf.ImplicitFields.AllFields)]
	public class EnterStageReqBase : TraceablePacketBase
	{
		public List<int> PcClassList;
		public List<long> NpcIdList;
		public List<long> GuildMemberPcIdList;

		public EnterStageReqBase(int packetId) : base(packetId) { }
	}
}
