using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// 7일 이벤트 상점 구매 요청시 날이 구매 하고자 하는 상점의 날짜..
    /// 요청 날이 실제 구매 할수 없는 날이라면 실패코드 반환...
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEventShop7DayBuyReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// The shop day to buy from; a day not open for buying returns a failure code.
        /// </summary>
        public int Day;

        public CGEventShop7DayBuyReqPacket() : base((int) GC.Code.CGEventShop7DayBuyReq)
        {
        }
    }
}
