/*
 * Extends FinishStageReqBase with a BattleResult field and is sent under the CGEndAsyncPvpReq
 * code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEndAsyncPvpReqPacket : FinishStageReqBase
    {
        public BattleResult BattleResult;

        public CGEndAsyncPvpReqPacket() : base((int) GC.Code.CGEndAsyncPvpReq)
        {
        }
    }
}
