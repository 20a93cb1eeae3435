/*
 * PacketBase reply describing a purchase result with an error code, order number, product id and
 * shop type, several counts, a Silence flag, a mail id and two DateTime stamps; the constructor
 * passes 393 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBillingPurchaseAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public string OrderNumber;
        public int ProductId;
        public ShopType ShopType;
        public System.DateTime ExpirePurchaseTime;
        public long MailId;
        public int PurchaseCount;
        public int PurchaseGroupCount;
        public bool Silence;
        public int PaymentCount;
        public int TotalPackageBuyCount;
        public int TotalCashBuyCount;
        public System.DateTime RegistTime;
        public GCBillingPurchaseAnsPacket() : base(393) { }
    }
}
