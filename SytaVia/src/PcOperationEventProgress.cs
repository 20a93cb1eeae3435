using System;
using ProtoBuf;

namespace SytaVia
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]    
    public class PcOperationEventProgress
    {
        /// <summary>
        /// Refers to the OperationEventInfo whose Id equals this value.
        /// </summary>
        public int EventId;                 // OperationEvent 테이블 Id
        public int ProgressCount;           // 진행 횟수
        public int LimitCount;              // 제한 횟수
        public OperationEventType EventType;            // unlock Event Type
        public bool IsComplete;             // 미션 완료여부(소진여부)
        public bool IsRecvReward;           // 보상 수령여부
        public DateTime ResetTime;          // 초기화 시간
    }
}
