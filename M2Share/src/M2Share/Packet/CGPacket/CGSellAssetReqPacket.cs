/*
 * Defines the sell request: an item table id in field 1 and a sell count in field 2.
 */
using ProtoBuf;
using M2Share.Packet;

namespace M2Share.Packet.CGPacket
{
	[global::ProtoBuf.ProtoContract()]
	public class CGSellAssetReqPacket : PacketBase
	{
		
		private int _ItemTableId = default(int);
		[global::ProtoBuf.ProtoMember(1, Name=@"ItemTableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ItemTableId
		{
			get { return _ItemTableId; }
			set { _ItemTableId = value; }
		}
		
		/// <summary>
		/// A zero count equals the DefaultValue and is not written, so it arrives as absent.
		/// </summary>
		private int _SellCount = default(int);
		[global::ProtoBuf.ProtoMember(2, Name=@"SellCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int SellCount
		{
			get { return _SellCount; }
			set { _SellCount = value; }
		}
		
	}
	
}
