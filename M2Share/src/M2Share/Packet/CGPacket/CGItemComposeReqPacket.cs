/*
 * Defines the compose request: feed item ids in field 1 and a target item id in field 2.
 */
using ProtoBuf;
using System.Collections.Generic;
using M2Share.Packet;

namespace M2Share.Packet.CGPacket
{
	[global::ProtoBuf.ProtoContract()]
	public class CGItemComposeReqPacket : PacketBase
	{
		
		/// <summary>
		/// Starts empty so the reader can append to it directly; the ids go out unpacked.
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
		
	}
	
}
