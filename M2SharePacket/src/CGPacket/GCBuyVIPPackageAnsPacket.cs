/*
 * Returns the result of a VIP package purchase. The tags follow name order, so GoddessMailId,
 * though declared near the end, takes the third position, after ErrorCode and ExpirePurchaseTime.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 4484.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBuyVIPPackageAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public System.DateTime ExpirePurchaseTime;
        public int PaymentCount;
        public int ProductId;
        public int PurchaseCount;
        public int PurchaseGroupCount;
        /// <summary>
        /// This enum is written as its underlying integer value.
        /// </summary>
        public ShopType ShopType;
        public long GoddessMailId;
        public int PackageId;
        public GCBuyVIPPackageAnsPacket() : base(4484) { }
    }
}
