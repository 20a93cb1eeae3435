/*
 * Protobuf-net message tagged GC_TownDataAns that wraps one TownData object, the same payload type
 * the town sync notification carries.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCTownDataPacket : PacketBase
    {
        public GCTownDataPacket() : base((short)PacketType.GC_TownDataAns)
        {
        }

        public TownData TownData;
    }
}
