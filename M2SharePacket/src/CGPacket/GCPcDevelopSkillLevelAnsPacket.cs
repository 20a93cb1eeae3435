/*
 * Answer tagged GC_PC_DEVELOP_SKILLLEVEL_ANS, shaped like the NPC version but keyed by ClassDbId
 * instead of NpcId.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCPcDevelopSkillLevelAnsPacket : PacketBase
    {
        public GCPcDevelopSkillLevelAnsPacket() : base((ushort)ePacketType.GC_PC_DEVELOP_SKILLLEVEL_ANS) {}
        public ContentsErrorCode ErrorCode;
        public long ClassDbId;
        public int SkillId;
        /// <summary>
        /// SkillLevel is a byte, so the level is limited to 0 through 255.
        /// </summary>
        public byte SkillLevel;
        

        
    } // end of 'GCPcDevelopSkillLevelAnsPacket'
}
