/*
 * Protobuf message carrying one int LandIndex under the CGDisassmbleLandReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDisassmbleLandReqPacket : TraceablePacketBase
    {
        public int LandIndex;
        public CGDisassmbleLandReqPacket() : base((int) GC.Code.CGDisassmbleLandReq)
        {
        }
    }
}
