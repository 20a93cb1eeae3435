/*
 * Answer tagged GC_NPC_UNDOBREAKLIMIT_ANS that returns a ContentsErrorCode and an NpcClassData,
 * which is null on receipt if it was not set.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcUndoBreakLimitAnsPacket : PacketBase
    {
        public GCNpcUndoBreakLimitAnsPacket() : base((ushort)ePacketType.GC_NPC_UNDOBREAKLIMIT_ANS) {}
        public ContentsErrorCode ErrorCode;
        
        public NpcClassData NpcClassData;
        
        
    } // end of 'GCNpcUndoBreakLimitAnsPacket'
}
