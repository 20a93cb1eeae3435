/*
 * Protobuf message carrying an int UseTableId and a long TargetItemId under the
 * CGDetermineLevelItemReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDetermineLevelItemReqPacket : TraceablePacketBase
    {
        public int UseTableId;
        public long TargetItemId;
        public CGDetermineLevelItemReqPacket() : base((int) GC.Code.CGDetermineLevelItemReq)
        {
        }
    }
}
