/*
 * Defines the soul-stone compose answer: the echoed compose type (1), an error code (2) and a list
 * of storage ids (3). Zero-valued scalars are omitted on the wire.
 */
using ProtoBuf;
using System.Collections.Generic;
using M2Share.Packet;

namespace M2Share.Packet.CGPacket
{
	[global::ProtoBuf.ProtoContract()]
	public class GCComposeSoulStoneAssetAnsPacket : PacketBase
	{
		
		private SytaVia.SoulstoneComposeType _ComposeType = default(SytaVia.SoulstoneComposeType);
		[global::ProtoBuf.ProtoMember(1, Name=@"ComposeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(SytaVia.SoulstoneComposeType))]
		public SytaVia.SoulstoneComposeType ComposeType
		{
			get { return _ComposeType; }
			set { _ComposeType = value; }
		}
		
		private SytaVia.ContentsErrorCode _ErrorCode = default(SytaVia.ContentsErrorCode);
		[global::ProtoBuf.ProtoMember(2, Name=@"ErrorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(SytaVia.ContentsErrorCode))]
		public SytaVia.ContentsErrorCode ErrorCode
		{
			get { return _ErrorCode; }
			set { _ErrorCode = value; }
		}
		
		/// <summary>
		/// Starts as an empty list so a decoded answer never holds null here unless a caller
		/// assigns it; the reader accepts these ids packed or unpacked.
		/// </summary>
		private global::System.Collections.Generic.List<long> _NpcStorageDbIdList = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(3, Name=@"NpcStorageDbIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<long> NpcStorageDbIdList
		{
			get { return _NpcStorageDbIdList; }
			set { _NpcStorageDbIdList = value; }
		}
		
	}
	
}
