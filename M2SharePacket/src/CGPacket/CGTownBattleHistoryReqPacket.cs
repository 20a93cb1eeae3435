/*
 * Protobuf message carrying a DateTime LastHistoryTime, built on TraceablePacketBase with a fixed
 * number from the constructor.
 */
using System;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGTownBattleHistoryReqPacket : TraceablePacketBase
    {
        public DateTime LastHistoryTime;

        public CGTownBattleHistoryReqPacket() : base(3977)
        {
        }
    }
}
