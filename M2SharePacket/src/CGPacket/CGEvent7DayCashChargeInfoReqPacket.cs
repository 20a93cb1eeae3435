using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// 7일 충전 이벤트 정보를 요청 하는 패킷 입니다.
    /// 충전 이벤트는 모든 서버가 공유하는 정보이기 때문에 한곳의 DB에 보관토록 합니다.
    /// 충전 이벤트는 날짜별로 한번씩만 보상을 지급하지만
    /// 7일 충전 기록은 2 ~ 3일 지나더라도 기억해 두어야 합니다.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEvent7DayCashChargeInfoReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// No payload; the charge record is shared across servers, so the server reads it from one
        /// place.
        /// </summary>
        public CGEvent7DayCashChargeInfoReqPacket() : base((int)GC.Code.CGEvent7DayCashChargeInfoReq)
        {
        }
    }
}
