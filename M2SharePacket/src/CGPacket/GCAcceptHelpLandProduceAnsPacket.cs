/*
 * PacketBase reply whose only field is an error code; the constructor passes 1415 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAcceptHelpLandProduceAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public GCAcceptHelpLandProduceAnsPacket() : base(1415) { }
    }
}
