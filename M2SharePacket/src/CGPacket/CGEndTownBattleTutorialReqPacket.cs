/*
 * Carries a StageFinishReason and a list of StageObjectKey values under
 * CGEndTownBattleTutorialReq; unlike the other end-battle requests, it derives from
 * TraceablePacketBase rather than FinishStageReqBase.
 */
using SytaVia;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEndTownBattleTutorialReqPacket : TraceablePacketBase
    {
        public StageFinishReason FinishReason;
        public List<StageObjectKey> DeadObjectKey;

        public CGEndTownBattleTutorialReqPacket() : base((int) GC.Code.CGEndTownBattleTutorialReq)
        {
        }
    }
}
