/*
 * Holds one ContentsErrorCode and passes 25 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CFPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class FCDiconnectNotifyPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public FCDiconnectNotifyPacket() : base(25) {}
    }
}
