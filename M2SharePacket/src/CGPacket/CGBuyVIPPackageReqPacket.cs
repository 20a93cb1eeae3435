using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// VIP 개별 상품 구매 요청 패킷.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGBuyVIPPackageReqPacket : TraceablePacketBase
    {
        /// <summary>
        /// Only the package id is sent; price and eligibility are the server's to decide.
        /// </summary>
        public int PackageId;
        public CGBuyVIPPackageReqPacket() : base((int)GC.Code.CGBuyVIPPackageReq) {}
    }
}
