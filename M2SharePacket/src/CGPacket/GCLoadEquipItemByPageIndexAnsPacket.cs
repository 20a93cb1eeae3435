/*
 * Answer tagged GC_LOAD_EQUIPITEM_BY_PAGEINDEX_ANS that returns one page of EquipItem entries
 * together with a ContentsErrorCode.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadEquipItemByPageIndexAnsPacket : PacketBase
    {
        public GCLoadEquipItemByPageIndexAnsPacket() : base((ushort)ePacketType.GC_LOAD_EQUIPITEM_BY_PAGEINDEX_ANS) {}
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// The list is not initialized, so a page with no items arrives as null and readers must
        /// check before iterating.
        /// </summary>
        public List<EquipItem> EquipItemList;
        

        
    } // end of 'GCLoadEquipItemByPageIndexAnsPacket'
}
