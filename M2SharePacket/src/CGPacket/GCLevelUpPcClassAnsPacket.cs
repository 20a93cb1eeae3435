/*
 * Answer tagged GC_LEVELUP_PCCLASS_ANS that reports the level and experience for the class
 * identified by DbId and ClassId.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLevelUpPcClassAnsPacket : PacketBase
    {
        public GCLevelUpPcClassAnsPacket() : base((ushort)ePacketType.GC_LEVELUP_PCCLASS_ANS) {}
        public long DbId;
        public int ClassId;
        /// <summary>
        /// Level travels as a short, so it cannot go above 32767.
        /// </summary>
        public short Level;
        public int Exp;
        

        
    } // end of 'GCLevelUpPcClassAnsPacket'
}
