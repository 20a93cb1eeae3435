/*
 * Has the same fields as CGEndAsyncPvpReqPacket, a BattleResult on FinishStageReqBase, but is sent
 * under CGEndRankRobReq.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEndRankRobReqPacket : FinishStageReqBase
    {
        public BattleResult BattleResult;

        public CGEndRankRobReqPacket() : base((int)GC.Code.CGEndRankRobReq)
        {
        }
    }
}
