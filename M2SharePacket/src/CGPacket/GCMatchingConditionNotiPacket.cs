/*
 * Notification tagged GC_MATCHING_CONDITION_NOTI that carries a MatchingCondition together with a
 * byte OwnIndex.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMatchingConditionNotiPacket : PacketBase
    {
        public GCMatchingConditionNotiPacket() : base((ushort)ePacketType.GC_MATCHING_CONDITION_NOTI) {}
        /// <summary>
        /// OwnIndex is a byte, so it ranges from 0 to 255.
        /// </summary>
        public byte OwnIndex;
        public MatchingCondition MatchingCondition;
        

        
    } // end of 'GCMatchingConditionNotiPacket'
}
