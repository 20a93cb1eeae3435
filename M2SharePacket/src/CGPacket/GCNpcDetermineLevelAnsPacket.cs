/*
 * Answer tagged GC_NPC_DETERMINE_LEVEL_ANS that returns a ContentsErrorCode and an NpcClassData,
 * which is null on receipt if it was not set.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcDetermineLevelAnsPacket : PacketBase
    {
        public GCNpcDetermineLevelAnsPacket() : base((ushort)ePacketType.GC_NPC_DETERMINE_LEVEL_ANS) {}
        public ContentsErrorCode ErrorCode;
        public NpcClassData NpcClassData;
        

        
    } // end of 'GCNpcDetermineLevelAnsPacket'
}
