/*
 * PacketBase reply whose only field is an error code; the constructor passes 2116 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCheckPeriodItemAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GCCheckPeriodItemAnsPacket() : base(2116) { }
    }
}
