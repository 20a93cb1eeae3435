/*
 * Protobuf message carrying one byte Site under the CGEndRestoreBuildingReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEndRestoreBuildingReqPacket : TraceablePacketBase
    {
        public byte Site;

        public CGEndRestoreBuildingReqPacket() : base((int)GC.Code.CGEndRestoreBuildingReq)
        {
        }
    }
}
