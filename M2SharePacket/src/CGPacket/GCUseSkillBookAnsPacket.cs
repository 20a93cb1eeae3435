/*
 * A protobuf-net message whose fields get implicit tags in name order: ErrorCode is tag 1 and
 * SkillBookItemId tag 2, so renaming a field can change its wire tag.
 */
using ProtoBuf;

using SytaVia;

namespace M2Share.Packet.CGPacket
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public class GCUseSkillBookAnsPacket : PacketBase
	{
		/// <summary>
		/// protobuf-net calls this parameterless constructor when decoding, so decoded instances
		/// are also built with 3718.
		/// </summary>
		public GCUseSkillBookAnsPacket() : base(3718) { }

		public ContentsErrorCode ErrorCode;
		public int SkillBookItemId;

	}

}
