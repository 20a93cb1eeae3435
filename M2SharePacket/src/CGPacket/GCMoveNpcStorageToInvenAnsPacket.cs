/*
 * Answer tagged GC_MOVE_NPCSTORAGE_TO_INVEN_ANS that returns a ContentsErrorCode and the long
 * NpcId, unlike the many-move answer, which returns no id.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMoveNpcStorageToInvenAnsPacket : PacketBase
    {
        public GCMoveNpcStorageToInvenAnsPacket() : base((ushort)ePacketType.GC_MOVE_NPCSTORAGE_TO_INVEN_ANS) {}
        public ContentsErrorCode ErrorCode;
        public long NpcId;
        

        
    } // end of 'GCMoveNpcStorageToInvenAnsPacket'
}
