/*
 * Holds one ContentsErrorCode and passes 5, one above CFReconnectReqPacket's 4.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCReconnectAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public FCReconnectAnsPacket() : base(5) {}
    }
}
