using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// 캐쉬 상점에 현재 남아있는 상품 개수를 확인하기 위해서
    /// 클라이언트가 서버에 요청하는 패킷.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGCheckCashItemCountReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// 상점에서 사고자 하는 상품 아이디.
        /// </summary>
        public int Id;

        /// <summary>
        /// 현재 보고 있는 상점 타입.
        /// </summary>
        public ShopType ShopType;

        /// <summary>
        /// 현재 보고 있는 상점 라운드를 확인하기 위한 시퀀스 번호.
        /// </summary>
        public long SequenceNumber;

        public CGCheckCashItemCountReqPacket() : base((int)GC.Code.CGCheckCashItemCountReq)
        {
        }
    }
}
