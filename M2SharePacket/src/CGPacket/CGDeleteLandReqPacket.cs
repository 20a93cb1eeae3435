/*
 * Protobuf message carrying one int Index under the CGDeleteLandReq code passed to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDeleteLandReqPacket : TraceablePacketBase
    {
        public int Index;
        public CGDeleteLandReqPacket() : base((int) GC.Code.CGDeleteLandReq)
        {
        }
    }
}
