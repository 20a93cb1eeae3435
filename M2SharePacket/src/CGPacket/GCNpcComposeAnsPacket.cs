/*
 * Answer tagged GC_NPC_COMPOSE_ANS whose only field of its own is a ContentsErrorCode.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcComposeAnsPacket : PacketBase
    {
        public GCNpcComposeAnsPacket() : base((ushort)ePacketType.GC_NPC_COMPOSE_ANS) {}
        public ContentsErrorCode ErrorCode;
        
        
    } // end of 'GCNpcComposeAnsPacket'
}
