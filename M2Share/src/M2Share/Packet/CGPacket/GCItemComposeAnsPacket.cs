/*
 * Defines the compose answer: an error code in field 1 and an item id in field 2.
 */
using ProtoBuf;
using M2Share.Packet;

namespace M2Share.Packet.CGPacket
{
	[global::ProtoBuf.ProtoContract()]
	public class GCItemComposeAnsPacket : PacketBase
	{
		
		private SytaVia.ContentsErrorCode _ErrorCode = default(SytaVia.ContentsErrorCode);
		[global::ProtoBuf.ProtoMember(1, Name=@"ErrorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(SytaVia.ContentsErrorCode))]
		public SytaVia.ContentsErrorCode ErrorCode
		{
			get { return _ErrorCode; }
			set { _ErrorCode = value; }
		}
		
		/// <summary>
		/// A zero id is omitted when written and reads back as zero.
		/// </summary>
		private long _ItemId = default(long);
		[global::ProtoBuf.ProtoMember(2, Name=@"ItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long ItemId
		{
			get { return _ItemId; }
			set { _ItemId = value; }
		}
		
	}
	
}
