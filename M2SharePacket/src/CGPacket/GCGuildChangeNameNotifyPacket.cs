/*
 * Holds a single NewGuildName string and passes 1687 to PacketBase; a null string is not written
 * by protobuf-net.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildChangeNameNotifyPacket : PacketBase
    {
        public string NewGuildName;

        public GCGuildChangeNameNotifyPacket()
            : base(1687)
        {
        }
    }
}
