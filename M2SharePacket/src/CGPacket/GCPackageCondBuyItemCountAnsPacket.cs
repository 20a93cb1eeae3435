/*
 * Answer tagged GC_PACKAGE_COND_BUY_ITEM_COUNT_ANS that returns PurchaseItem entries, the first
 * payment's product id and its time.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPackageCondBuyItemCountAnsPacket : PacketBase
    {
        public GCPackageCondBuyItemCountAnsPacket() : base((ushort)ePacketType.GC_PACKAGE_COND_BUY_ITEM_COUNT_ANS) {}
        public List<PurchaseItem> PurchaseItemList;
        /// <summary>
        /// Neither this field nor FirstPaymentTime is nullable, so their default values are the
        /// only way to express that no first payment exists.
        /// </summary>
        public int FirstPaymentProductId;
        public System.DateTime FirstPaymentTime;
        

        
    } // end of 'GCPackageCondBuyItemCountAnsPacket'
}
