using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// 7일 충전 이벤트는 보상을 지급한 날짜만 보상을 지급한 후 기록해 두어야 합니다.
    /// 기록해 둔 날짜가 현재 서버 날짜보다 작을 경우 클리어 실패 처리가 됩니다.
    /// 보상은 플래티넘 버튼 보상 및 일반 버튼 보상으로 나누어져 있습니다. 이는 두가지 보상을 동시에 지급해야 합니다.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEvent7DayCashChargeCompleteReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// The day being claimed; a recorded day earlier than the server date fails, as noted
        /// above.
        /// </summary>
        public int Day;

        /// <summary>
        /// true : 플래티넘 버튼 보상에 해당 하는 보상 템을 바로 지급합니다.
        /// </summary>
        public bool IsStraightReward;

        public CGEvent7DayCashChargeCompleteReqPacket() : base((int) GC.Code.CGEvent7DayCashChargeCompleteReq)
        {
        }
    }
}
