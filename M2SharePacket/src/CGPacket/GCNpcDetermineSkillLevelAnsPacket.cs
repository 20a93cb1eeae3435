/*
 * Answer tagged GC_NPC_DETERMINE_SKILLLEVEL_ANS that returns an error code plus NpcId, SkillId and
 * SkillLevel.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcDetermineSkillLevelAnsPacket : PacketBase
    {
        public GCNpcDetermineSkillLevelAnsPacket() : base((ushort)ePacketType.GC_NPC_DETERMINE_SKILLLEVEL_ANS) {}
        public ContentsErrorCode ErrorCode;
        public long NpcId;
        public int SkillId;
        /// <summary>
        /// SkillLevel is a byte, so skill levels range from 0 to 255.
        /// </summary>
        public byte SkillLevel;
        

        
    } // end of 'GCNpcDetermineSkillLevelAnsPacket'
}
