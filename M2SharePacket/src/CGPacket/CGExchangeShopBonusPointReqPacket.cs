using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGExchangeShopBonusPointReqPacket : TraceablePacketBase
    {
        public int Id; //event 개년 ID
        public int SelPos; // 사용자 선택 영역
        public ShopType Type; // 진행중인 이벤트 상점 타입.
        /// <summary>
        /// Step moves with Id and SelPos; all four fields are tagged in name order.
        /// </summary>
        public int Step;

        public CGExchangeShopBonusPointReqPacket() : base((int) GC.Code.CGExchangeShopBonusPointReq)
        {
        }
    }
}
