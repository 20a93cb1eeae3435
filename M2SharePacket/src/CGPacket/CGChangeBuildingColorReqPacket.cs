/*
 * Protobuf message carrying a byte SiteIndex plus two color table ids and two indexes, paired as A
 * and B, under CGChangeBuildingColorReq.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGChangeBuildingColorReqPacket : TraceablePacketBase
    {
        public byte SiteIndex;
        public short ColorTableIdA;
        public short ColorTableIdB;
        public short IndexA;
        public short IndexB;
        public CGChangeBuildingColorReqPacket() : base((int) GC.Code.CGChangeBuildingColorReq)
        {
        }
    }
}
