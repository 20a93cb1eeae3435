/*
 * Declares no fields of its own; it just passes the CGEnterTown code to its base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEnterTownPacket : TraceablePacketBase
    {
        public CGEnterTownPacket() : base((int)GC.Code.CGEnterTown)
        {
        }
    }
}
