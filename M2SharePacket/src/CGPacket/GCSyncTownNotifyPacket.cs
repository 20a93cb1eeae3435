/*
 * Protobuf-net notification tagged GC_SyncTownNotify that wraps a single TownData object, which is
 * null unless assigned.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSyncTownNotifyPacket : PacketBase
    {
        public GCSyncTownNotifyPacket() : base((short)PacketType.GC_SyncTownNotify)
        {
        }

        public TownData TownData;
    }
}
