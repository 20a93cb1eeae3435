/*
 * Protobuf-net notification tagged GC_SecurityInfoNotify that carries a single string key. The key
 * is null unless it is assigned before sending.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSecurityInfoNotifyPacket : PacketBase
    {
        public GCSecurityInfoNotifyPacket() : base((short)PacketType.GC_SecurityInfoNotify)
        {
        }

        public string RoseEventSignkey;
    }
}
