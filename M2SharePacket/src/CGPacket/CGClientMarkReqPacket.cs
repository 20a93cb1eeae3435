/*
 * Protobuf message carrying one byte Mark, limited to 0 through 255, under the CGClientMarkReq
 * code.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGClientMarkReqPacket : TraceablePacketBase
    {
        public byte Mark;

        public CGClientMarkReqPacket() : base((int) GC.Code.CGClientMarkReq)
        {
        }
    }
}
