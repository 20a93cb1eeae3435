/*
 * A protobuf-net reply built with 5 that returns a result code and a RoleList. RoleList starts
 * empty, so an answer with no roles decodes as an empty list, not null.
 */
using System.Collections.Generic;

using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CLPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class LCGetRepresentPcServerGroupAnsPacket : PacketBase
	{
		public LCGetRepresentPcServerGroupAnsPacket() : base(5) { }

		public ContentsErrorCode ErrorCode;
		public List<UserRoleListInfo> RoleList = new List<UserRoleListInfo>();

	}

}
