/*
 * Answer tagged GC_NPCALBUM_PROGRESS_ANS that returns a ContentsErrorCode and a list of the same
 * NpcAlbumData element type as the data-list answer.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcAlbumProgressAnsPacket : PacketBase
    {
        public GCNpcAlbumProgressAnsPacket() : base((ushort)ePacketType.GC_NPCALBUM_PROGRESS_ANS) {}
        public ContentsErrorCode ErrorCode;
        public List<NpcAlbumData> NpcAlbumDataList;
        
        
    } // end of 'GCNpcAlbumProgressAnsPacket'
}
