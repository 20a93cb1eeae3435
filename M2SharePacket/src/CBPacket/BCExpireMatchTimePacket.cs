/*
 * Declares no fields and only passes 17 to the PacketBase constructor.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCExpireMatchTimePacket : PacketBase
    {
        public BCExpireMatchTimePacket() : base(17) {}
    }
}
