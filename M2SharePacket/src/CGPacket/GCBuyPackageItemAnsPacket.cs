/*
 * Returns the result of a package purchase. The tags come from field-name order, so adding a field
 * whose name sorts early shifts every tag after it and breaks peers built with the old layout.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 655.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBuyPackageItemAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public int ProductKey;
        public int PurchaseCount;
        public int PurchaseGroupCount;
        /// <summary>
        /// Timestamps that are not set stay at DateTime.MinValue.
        /// </summary>
        public System.DateTime ResetFreeTime;
        public System.DateTime ExpirePurchaseTime;
        public System.DateTime ChangeCostExpireTime;
        public int ChangeCostPurchaseCount;
        public int PaymentCount;
        public GCBuyPackageItemAnsPacket() : base(655) { }
    }
}
