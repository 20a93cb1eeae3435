/*
 * Answer tagged GC_LOAD_NPCSTORAGE_BY_PAGEINDEX_ANS that returns one page of NpcStorageData
 * entries with a ContentsErrorCode.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadNpcStorageByPageIndexAnsPacket : PacketBase
    {
        public GCLoadNpcStorageByPageIndexAnsPacket() : base((ushort)ePacketType.GC_LOAD_NPCSTORAGE_BY_PAGEINDEX_ANS) {}
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// The list has no initializer, so it is null on receipt when the page held no entries.
        /// </summary>
        public List<NpcStorageData> NpcStorageDataItemList;

        
    } // end of 'GCLoadNpcStorageByPageIndexAnsPacket'
}
