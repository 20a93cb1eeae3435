/*
 * Holds one ContentsErrorCode and passes 9, one above CFSendMessageToUserReqPacket's 8.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCSendMessageToUserAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public FCSendMessageToUserAnsPacket() : base(9) {}
    }
}
