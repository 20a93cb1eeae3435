/*
 * Answer tagged GC_PACKAGE_MAP_INFO_ANS that returns seven dictionaries of purchase state: package
 * items, purchase group counts, package check levels, payment counts, provide times, provide
 * counts and purchase-limit goods.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPackageMapInfoAnsPacket : PacketBase
    {
        public GCPackageMapInfoAnsPacket() : base((ushort)ePacketType.GC_PACKAGE_MAP_INFO_ANS) {}
        /// <summary>
        /// None of the seven maps is initialized, so any empty map arrives as null and readers must
        /// check each one.
        /// </summary>
        public Dictionary<int, SaleCashItemPurchase> PackageItemMap;
        /// <summary>
        /// This map and PurchaseLimitGoodsMap are keyed by string, while the other five are keyed
        /// by int.
        /// </summary>
        public Dictionary<string, int> PackageItemPurchaseGroupCountMap;

        public Dictionary<int, PackageCheckData> PackageCheckLevelMap;
        public Dictionary<int, PaymentCountItem> PaymentCountMap;

        public Dictionary<int, System.DateTime> CashItemProvideMap;
        public Dictionary<int, ProvideCount> CashItemProvideCountMap;

        public Dictionary<string, PurchaseLitmitGoods> PurchaseLimitGoodsMap;
        
        
    } // end of 'GCPackageMapInfoAnsPacket'
}
