/*
 * Protobuf message carrying a single LastHistoryTime DateTime under the CGBreakInEnemyHistoryReq
 * code passed to its base.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBreakInEnemyHistoryReqPacket : TraceablePacketBase
    {
        public DateTime LastHistoryTime;
        public CGBreakInEnemyHistoryReqPacket() : base((int) GC.Code.CGBreakInEnemyHistoryReq)
        {
        }
    }
}
