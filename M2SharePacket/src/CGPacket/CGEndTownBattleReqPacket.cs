/*
 * Extends FinishStageReqBase with a StageFinishReason and an IsCheat flag, and is sent under the
 * CGEndTownBattleReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEndTownBattleReqPacket : FinishStageReqBase
    {
        public StageFinishReason FinishReason;
        public bool IsCheat;

        public CGEndTownBattleReqPacket() : base((int) GC.Code.CGEndTownBattleReq)
        {
        }
    }
}
