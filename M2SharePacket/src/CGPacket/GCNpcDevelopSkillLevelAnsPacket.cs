/*
 * Answer tagged GC_NPC_DEVELOP_SKILLLEVEL_ANS. It has the same four fields as the
 * determine-skill-level answer, and only its packet type id tells the two apart.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcDevelopSkillLevelAnsPacket : PacketBase
    {
        public GCNpcDevelopSkillLevelAnsPacket() : base((ushort)ePacketType.GC_NPC_DEVELOP_SKILLLEVEL_ANS) {}
        public ContentsErrorCode ErrorCode;
        public long NpcId;
        public int SkillId;
        public byte SkillLevel;
        

        
    } // end of 'GCNpcDevelopSkillLevelAnsPacket'
}
