using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEnterStageReqPacket : EnterStageReqBase
    {
        /// <summary>
        /// Stage fields plus those of EnterStageReqBase; the name order across the class sets the
        /// tags.
        /// </summary>
        public int StageId;
        public bool AutoPlay;

        /// <summary>
        /// 월드 탐색 중에 버프가 적용된 덱을 선택했을 경우
        /// </summary>
        public short BuffIndex;

        /// <summary>
        /// 0 일경우 일반전투
        /// </summary>
        public long LandOwnerId;
        /// <summary>
        /// Pairs with LandOwnerId; when that is 0 for a normal battle, this is not used.
        /// </summary>
        public long LandEventSequence;

        /// <summary>
        /// 연속 전투 상태인지 여부
        /// </summary>
        public bool IsContinuousBattle;

        public CGEnterStageReqPacket() : base((int) GC.Code.CGEnterStageReq)
        {
        }
    }
}
