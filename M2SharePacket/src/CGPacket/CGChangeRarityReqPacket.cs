/*
 * Protobuf message carrying an int UseTableId and a long TargetItemId under the CGChangeRarityReq
 * code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGChangeRarityReqPacket : TraceablePacketBase
    {
        public int UseTableId;
        public long TargetItemId;
        public CGChangeRarityReqPacket() : base((int) GC.Code.CGChangeRarityReq)
        {
        }
    }
}
