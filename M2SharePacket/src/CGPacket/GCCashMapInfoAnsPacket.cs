/*
 * PacketBase reply of six dictionaries, keyed by int or string, for purchases, group counts,
 * provide times, first payments, payment counts and limited goods; the base gets 667.
 */
using System.Collections.Generic;
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCCashMapInfoAnsPacket : PacketBase
    {
        /// <summary>
        /// Like the other five maps, this one is null until the sender assigns it.
        /// </summary>
        public Dictionary<int, SaleCashItemPurchase> CashItemMap;
        public Dictionary<string, int> CashItemPurchaseGroupCountMap;
        public Dictionary<int, System.DateTime> CashItemProvideMap;
        public Dictionary<int, FirstPaymentPurchase> CashItemFirstPaymentMap;
        public Dictionary<int, PaymentCountItem> PaymentCountMap;
        public Dictionary<string, PurchaseLitmitGoods> PurchaseLimitGoodsMap;
        public GCCashMapInfoAnsPacket() : base(667) { }
    }
}
