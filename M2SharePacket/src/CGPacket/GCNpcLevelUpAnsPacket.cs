/*
 * Answer tagged GC_NPC_LEVELUP_ANS that gives an NpcId, a short level and an int experience,
 * matching the PC class level-up answer except that it has no ClassId.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCNpcLevelUpAnsPacket : PacketBase
    {
        public GCNpcLevelUpAnsPacket() : base((ushort)ePacketType.GC_NPC_LEVELUP_ANS) {}
        public long NpcId;
        public short Level;
        public int Exp;
        
        
    } // end of 'GCNpcLevelUpAnsPacket'
}
