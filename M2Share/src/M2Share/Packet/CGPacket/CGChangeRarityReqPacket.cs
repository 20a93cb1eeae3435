/*
 * Defines the rarity request: a target item id (field 1) and a table id (field 2), both plain
 * varints that are left off the wire when zero.
 */
using ProtoBuf;
using M2Share.Packet;

namespace M2Share.Packet.CGPacket
{
	[global::ProtoBuf.ProtoContract()]
	public class CGChangeRarityReqPacket : PacketBase
	{
		
		/// <summary>
		/// TwosComplement keeps plain varint encoding, so a negative id takes ten bytes.
		/// </summary>
		private long _TargetItemId = default(long);
		[global::ProtoBuf.ProtoMember(1, Name=@"TargetItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long TargetItemId
		{
			get { return _TargetItemId; }
			set { _TargetItemId = value; }
		}
		
		private int _UseTableId = default(int);
		[global::ProtoBuf.ProtoMember(2, Name=@"UseTableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int UseTableId
		{
			get { return _UseTableId; }
			set { _UseTableId = value; }
		}
		
	}
	
}
