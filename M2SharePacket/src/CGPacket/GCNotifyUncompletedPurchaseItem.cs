/*
 * Notification tagged GC_NOTIFY_UNCOMPLETEDPURCHASEITEM that lists order numbers as strings; an
 * empty list arrives as null because the field is not initialized.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNotifyUncompletedPurchaseItem : PacketBase
    {
        public GCNotifyUncompletedPurchaseItem() : base((ushort)ePacketType.GC_NOTIFY_UNCOMPLETEDPURCHASEITEM) {}
        public List<string> OrderNumberList;

        
    } // end of 'GCNotifyUncompletedPurchaseItem'
}
