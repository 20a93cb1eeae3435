/*
 * Protobuf-net message tagged GC_UpdateAp that carries a standard DateTime and an int over-charge
 * point count.
 */
using System;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateApPacket : PacketBase
    {
        public GCUpdateApPacket() : base((short)PacketType.GC_UpdateAp)
        {
        }

        public DateTime StandardTime;
        public int OverChargePoint;
    }
}
