/*
 * Protobuf message carrying one short TownSetId under the CGChangeTownSetReq code passed to its
 * base constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGChangeTownSetReqPacket : TraceablePacketBase
    {
        public short TownSetId;

        public CGChangeTownSetReqPacket() : base((int)GC.Code.CGChangeTownSetReq)
        {
        }
    }
}
