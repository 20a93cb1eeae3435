/*
 * Protobuf message carrying an array of long ids, ConsumedItemIdList, under the
 * CGCastEtherealBoxReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCastEtherealBoxReqPacket : TraceablePacketBase
    {
        public long[] ConsumedItemIdList;

        public CGCastEtherealBoxReqPacket() : base((int) GC.Code.CGCastEtherealBoxReq)
        {
        }
    }
}
