/*
 * Protobuf message carrying an EventId, a reward type, a line type and an accumulate count under
 * CGBingoRewardReq.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBingoRewardReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// Implicit tags follow alphabetical order: BingoAccumulateCount is 1, EventId 2, LineType
        /// 3, RewardType 4.
        /// </summary>
        public int EventId;
        public BingoRewardType RewardType;
        public BingoLineType LineType;
        public int BingoAccumulateCount;
        public CGBingoRewardReqPacket() : base((int) GC.Code.CGBingoRewardReq)
        {
        }
    }
}
