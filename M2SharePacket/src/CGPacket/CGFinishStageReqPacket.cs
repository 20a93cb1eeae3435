/*
 * Extends FinishStageReqBase with a FinishReason, a byte ClearLevel and a list of long ids under
 * the CGFinishStageReq code.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGFinishStageReqPacket : FinishStageReqBase
    {
        public StageFinishReason FinishReason;
        public byte ClearLevel;
        /// <summary>
        /// This list has no initializer, unlike RepresentSubClassIdList, so when no ids are sent it
        /// reads back as null rather than empty.
        /// </summary>
        public List<long> BreakInEnemyIdList;

        public CGFinishStageReqPacket() : base((int) GC.Code.CGFinishStageReq)
        {
        }
    }
}
