/*
 * Extends FinishStageReqBase with a StageFinishReason, an IsCheat flag and a list of long enemy
 * ids, passing 4. The list reads back null when sent empty.
 */
using ProtoBuf;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGAbyssalFinishStageReqPacket : FinishStageReqBase
    {
        public SytaVia.StageFinishReason StageFinishReason;
        public bool IsCheat;
        public List<long> BreakInEnemyIdList;
        public CGAbyssalFinishStageReqPacket() : base(4) {}
    }
}
