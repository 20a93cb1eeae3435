/*
 * Holds one ContentsErrorCode and passes 3, one above CFLoginReqPacket's 2.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCLoginAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public FCLoginAnsPacket() : base(3) {}
    }
}
