/*
 * Answer tagged GC_MANYMOVE_NPCSTORAGE_TO_INVEN_ANS that carries only a ContentsErrorCode; unlike
 * the single-move answer, it returns no NpcId.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCManyMoveNpcStorageToInvenAnsPacket : PacketBase
    {
        public GCManyMoveNpcStorageToInvenAnsPacket() : base((ushort)ePacketType.GC_MANYMOVE_NPCSTORAGE_TO_INVEN_ANS) {}
        public ContentsErrorCode ErrorCode;
        

        
    } // end of 'GCManyMoveNpcStorageToInvenAnsPacket'
}
