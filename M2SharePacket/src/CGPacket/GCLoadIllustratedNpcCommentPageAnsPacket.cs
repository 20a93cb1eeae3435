/*
 * Answer tagged GC_LOAD_ILLUSTRATED_NPC_COMMENT_PAGE_ANS that returns one page of
 * IllustratedNpcCommentInfo along with a ContentsErrorCode; the page index is not echoed back, so
 * the receiver has to remember which page it asked for.
 */
using System.Collections.Generic;

using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadIllustratedNpcCommentPageAnsPacket : PacketBase
    {
        public GCLoadIllustratedNpcCommentPageAnsPacket() : base((ushort)ePacketType.GC_LOAD_ILLUSTRATED_NPC_COMMENT_PAGE_ANS) {}
        public ContentsErrorCode ErrorCode;
        public List<IllustratedNpcCommentInfo> IllustratedNpcCommentInfoList;
        
        
    } // end of 'GCLoadIllustratedNpcCommentPageAnsPacket'
}
