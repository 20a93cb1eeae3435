/*
 * Defines the break-limit request: feed item ids in field 1, a target item id in field 2, and a
 * count and an id in fields 3 and 4. Scalars equal to their DefaultValue of zero are left off the
 * wire.
 */
using ProtoBuf;
using System.Collections.Generic;
using M2Share.Packet;

namespace M2Share.Packet.CGPacket
{
	[global::ProtoBuf.ProtoContract()]
	public class CGItemBreakLimitReqPacket : PacketBase
	{
		
		/// <summary>
		/// Created non-null, so decoding appends into this list; the ids are written one field-1
		/// header each, not packed.
		/// </summary>
		private global::System.Collections.Generic.List<long> _FeedItems = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(1, Name=@"FeedItems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<long> FeedItems
		{
			get { return _FeedItems; }
			set { _FeedItems = value; }
		}
		
		private long _TargetItemId = default(long);
		[global::ProtoBuf.ProtoMember(2, Name=@"TargetItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long TargetItemId
		{
			get { return _TargetItemId; }
			set { _TargetItemId = value; }
		}
		
		/// <summary>
		/// With TwosComplement, a negative count is sent as a ten-byte varint rather than
		/// zigzag-encoded.
		/// </summary>
		private int _UseEquipBreadkLimitItemCount = default(int);
		[global::ProtoBuf.ProtoMember(3, Name=@"UseEquipBreadkLimitItemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int UseEquipBreadkLimitItemCount
		{
			get { return _UseEquipBreadkLimitItemCount; }
			set { _UseEquipBreadkLimitItemCount = value; }
		}
		
		private int _UseEquipBreadkLimitItemId = default(int);
		[global::ProtoBuf.ProtoMember(4, Name=@"UseEquipBreadkLimitItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int UseEquipBreadkLimitItemId
		{
			get { return _UseEquipBreadkLimitItemId; }
			set { _UseEquipBreadkLimitItemId = value; }
		}
		
	}
	
}
