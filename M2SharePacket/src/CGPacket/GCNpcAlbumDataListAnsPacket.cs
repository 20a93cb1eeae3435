/*
 * Answer tagged GC_NPCALBUM_DATA_LIST_ANS that returns NpcAlbumData entries with no error code,
 * unlike the progress answer.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcAlbumDataListAnsPacket : PacketBase
    {
        public GCNpcAlbumDataListAnsPacket() : base((ushort)ePacketType.GC_NPCALBUM_DATA_LIST_ANS) {}
        public List<NpcAlbumData> NpcAlbumDataList;

        
    } // end of 'GCNpcAlbumDataListAnsPacket'
}
