/*
 * Holds one ContentsErrorCode and passes 7, one above CFSendMessageReqPacket's 6.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCSendMessageAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public FCSendMessageAnsPacket() : base(7) {}
    }
}
