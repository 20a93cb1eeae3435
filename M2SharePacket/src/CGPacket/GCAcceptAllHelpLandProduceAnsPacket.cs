/*
 * PacketBase reply pairing an error code with an int HelpCount; the constructor passes 1417 to the
 * base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCAcceptAllHelpLandProduceAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int HelpCount;
        public GCAcceptAllHelpLandProduceAnsPacket() : base(1417) { }
    }
}
