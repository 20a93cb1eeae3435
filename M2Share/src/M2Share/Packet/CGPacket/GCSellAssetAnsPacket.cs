/*
 * Defines the sell answer, which carries only an error code in field 1 that is omitted when zero.
 */
using ProtoBuf;
using M2Share.Packet;

namespace M2Share.Packet.CGPacket
{
	[global::ProtoBuf.ProtoContract()]
	public class GCSellAssetAnsPacket : PacketBase
	{
		
		private SytaVia.ContentsErrorCode _ErrorCode = default(SytaVia.ContentsErrorCode);
		[global::ProtoBuf.ProtoMember(1, Name=@"ErrorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(SytaVia.ContentsErrorCode))]
		public SytaVia.ContentsErrorCode ErrorCode
		{
			get { return _ErrorCode; }
			set { _ErrorCode = value; }
		}
		
	}
	
}
