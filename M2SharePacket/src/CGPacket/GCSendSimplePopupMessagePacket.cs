/*
 * Protobuf-net message tagged GC_SendSimplePopupMessage that describes a popup by
 * SimplePopupMessageKind. A raw message string, an error code and a string table id are all sent
 * together in one packet.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSendSimplePopupMessagePacket : PacketBase
    {
        public GCSendSimplePopupMessagePacket() : base((short)PacketType.GC_SendSimplePopupMessage)
        {
        }

        public SimplePopupMessageKind Kind;
        public string Message;
        public ContentsErrorCode ErrorCode;
        public int StringTableId;
    }
}
