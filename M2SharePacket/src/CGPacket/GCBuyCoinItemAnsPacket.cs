/*
 * Returns the result of a coin-shop purchase, with counts and three timestamps. The tags follow
 * field-name order, so ChangeCostExpireTime sorts first and ResetFreeTime last.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    /// <summary>
    /// Reply with message code 654.
    /// </summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCBuyCoinItemAnsPacket : PacketBase
    {
        /// <summary>
        /// Declared first, but it sorts fourth, after the two ChangeCost fields and Count.
        /// </summary>
        public ContentsErrorCode ErrorCode;
        public int ProductId;
        public int ProductKey;
        public int PurchaseCount;
        public int PurchaseGroupCount;
        public int FailIndex;
        public int Count;
        /// <summary>
        /// A DateTime field that is never set keeps its default value, DateTime.MinValue.
        /// </summary>
        public System.DateTime ResetFreeTime;
        public System.DateTime ExpirePurchaseTime;
        public System.DateTime ChangeCostExpireTime;
        public int ChangeCostPurchaseCount;
        public int PaymentCount;
        public GCBuyCoinItemAnsPacket() : base(654) { }
    }
}
