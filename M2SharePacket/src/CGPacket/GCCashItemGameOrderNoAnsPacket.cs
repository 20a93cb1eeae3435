/*
 * PacketBase reply with a GameOrderNo string and an error code; the constructor passes 647 to the
 * base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCashItemGameOrderNoAnsPacket : PacketBase
    {
        public string GameOrderNo;
        public ContentsErrorCode ErrorCode;
        public GCCashItemGameOrderNoAnsPacket() : base(647) { }
    }
}
