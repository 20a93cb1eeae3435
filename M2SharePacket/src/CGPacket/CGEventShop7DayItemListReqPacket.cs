using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// 7일  이벤트 상점에 대한 상품 정보를 요청합니다.
    /// 7일 이벤트 상점의 설정에 대한 서버 DB 정보가 해당 패킷을 받고
    /// 해당되는 상품 정보를 로드합니다...
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGEventShop7DayItemListReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// No payload; the server loads the goods from its own settings.
        /// </summary>
        public CGEventShop7DayItemListReqPacket() : base((int) GC.Code.CGEventShop7DayItemListReq)
        {
        }
    }
}
