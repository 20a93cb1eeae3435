/*
 * A protobuf-net reply describing a visited player's profile and town data. Its fields, from
 * ErrorCode through NpcIdList, get tags in name order rather than declaration order.
 */
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCVisitAnsPacket : PacketBase
	{
		public GCVisitAnsPacket() : base(1176) { }

		public ContentsErrorCode ErrorCode;
		public Faction Faction;
		public string Name;
		public int FrameId;
		public int ProfileId;
		public string TownName;
		public short TownLevel;
		public short TownSetId;
		public BaseCustomizeData CustomizeData;
		public Gender Gender;
		public List<BuildingDataBase> BuildingDataList;
		public string WelcomeMessage;
		public byte TotalPcClassPage;
		public byte TotalNpcPage;
		public long RepresentPcId;
		public long SubPcId0;
		public long SubPcId1;
		public short VIPLevel;
		public int VIPExp;
		public int SelectedHonorTitle;
		public List<HonorTitleData> HonorTitleList;
		/// <summary>
		/// A byte array is written as a single length-prefixed bytes field rather than as repeated
		/// values.
		/// </summary>
		public byte[] GuildSkillLv;
		/// <summary>
		/// Created empty at construction, and protobuf-net adds received items to the existing
		/// list, so this is never null after decoding; BuildingDataList and HonorTitleList stay
		/// null when nothing was sent.
		/// </summary>
		public List<long> NpcIdList = new List<long>();

	}

}
