/*
 * Notification tagged GC_LOAD_ILLUSTRATED_NPC_MY_COMMENT_NOTI that carries a single
 * IllustratedNpcCommentInfo; unlike the page answer it has no error code, and the field is null if
 * none was set.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLoadIllustratedNpcMyCommentNotiPacket : PacketBase
    {
        public GCLoadIllustratedNpcMyCommentNotiPacket() : base((ushort)ePacketType.GC_LOAD_ILLUSTRATED_NPC_MY_COMMENT_NOTI) {}
        public IllustratedNpcCommentInfo IllustratedNpcCommentInfo;
        

        
    } // end of 'GCLoadIllustratedNpcMyCommentNotiPacket'
}
