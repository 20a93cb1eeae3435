/*
 * A protobuf-net reply whose only field maps StageObjectKey to StateSnapshot, so StageObjectKey
 * must itself be serializable to act as a map key.
 */
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCVerifyBattleCheckStatAnsPacket : PacketBase
	{
		public GCVerifyBattleCheckStatAnsPacket() : base(4355) { }

		public Dictionary<StageObjectKey, StateSnapshot> StateSnapshotMap;

	}

}
