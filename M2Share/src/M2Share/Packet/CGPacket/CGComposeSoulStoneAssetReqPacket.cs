/*
 * Defines the soul-stone compose request: a compose type in field 1 and a list of int/byte pairs
 * in field 2, with each pair sent as its own sub-message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using M2Share.Packet;

namespace M2Share.Packet.CGPacket
{
	[global::ProtoBuf.ProtoContract()]
	public class CGComposeSoulStoneAssetReqPacket : PacketBase
	{
		
		private SytaVia.SoulstoneComposeType _ComposeType = default(SytaVia.SoulstoneComposeType);
		[global::ProtoBuf.ProtoMember(1, Name=@"ComposeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(SytaVia.SoulstoneComposeType))]
		public SytaVia.SoulstoneComposeType ComposeType
		{
			get { return _ComposeType; }
			set { _ComposeType = value; }
		}
		
		/// <summary>
		/// Starts as an empty list rather than null, so decoding appends into this instance and a
		/// packet with no field-2 entries still shows an empty list.
		/// </summary>
		private global::System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Int32, System.Byte>> _ItemTableIdAndCountList = new global::System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Int32, System.Byte>>();
		[global::ProtoBuf.ProtoMember(2, Name=@"ItemTableIdAndCountList")]
		public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Int32, System.Byte>> ItemTableIdAndCountList
		{
			get { return _ItemTableIdAndCountList; }
			set { _ItemTableIdAndCountList = value; }
		}
		
	}
	
}
