/*
 * Answer tagged GC_OPERATION_EVENT_REWARD_ANS that returns a ContentsErrorCode and the EventId it
 * refers to.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCOperationEventRewardAnsPacket : PacketBase
    {
        public GCOperationEventRewardAnsPacket() : base((ushort)ePacketType.GC_OPERATION_EVENT_REWARD_ANS) {}
        public ContentsErrorCode ErrorCode;
        public int EventId;
        

        
    } // end of 'GCOperationEventRewardAnsPacket'
}
