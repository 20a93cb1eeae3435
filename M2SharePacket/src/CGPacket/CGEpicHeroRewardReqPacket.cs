/*
 * Protobuf message carrying one int EventId under the CGEpicHeroRewardReq code passed to its base
 * constructor.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEpicHeroRewardReqPacket : TraceablePacketBase
    {
        public int EventId;
        public CGEpicHeroRewardReqPacket() : base((int) GC.Code.CGEpicHeroRewardReq)
        {
        }
    }
}
