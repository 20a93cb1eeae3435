/*
 * A protobuf-net reply with world boss rank integers, damage totals held as long, a lose count and
 * a list of NPC ids.
 */
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCWorldBossInfoAnsPacket : PacketBase
	{
		public GCWorldBossInfoAnsPacket() : base(3866) { }

		/// <summary>
		/// Not initialized, so it decodes as null when the sender's list was null or empty.
		/// </summary>
		public List<long> DeadNpcIdList;
		public int WorldBossGuildRank;
		public int WorldBossPrimaryRank;
		public long WorldBossGuildDamage;
		public long WorldBossPrimaryDamage;
		public long WorldBossCelDamage;
		public long WorldBossDemDamage;
		public int WorldBossLoseCount;

	}

}
