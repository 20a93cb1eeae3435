/*
 * Answer tagged GC_LOAD_NPCITEM_BY_PAGEINDEX_ANS that returns one page of NpcClassData together
 * with a ContentsErrorCode.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadNpcDataByPageIndexAnsPacket : PacketBase
    {
        public GCLoadNpcDataByPageIndexAnsPacket() : base((ushort)ePacketType.GC_LOAD_NPCITEM_BY_PAGEINDEX_ANS) {}
        public ContentsErrorCode ErrorCode;
        /// <summary>
        /// The list is not initialized, so an empty page arrives as a null list.
        /// </summary>
        public List<NpcClassData> NpcClassDataList;

        
    } // end of 'GCLoadNpcDataByPageIndexAnsPacket'
}
