/*
 * Protobuf message carrying one int EventId under the CGEpicHeroEventDataReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEpicHeroEventDataReqPacket : TraceablePacketBase
    {
        public int EventId;
        public CGEpicHeroEventDataReqPacket() : base((int) GC.Code.CGEpicHeroEventDataReq)
        {
        }
    }
}
