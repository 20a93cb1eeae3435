/*
 * Answer tagged GC_OPERATION_EVENT_DETAIL_CHECK_ANS that carries only a ContentsErrorCode and does
 * not echo back which event was checked.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCOperationEventDetailCheckAnsPacket : PacketBase
    {
        public GCOperationEventDetailCheckAnsPacket() : base((ushort)ePacketType.GC_OPERATION_EVENT_DETAIL_CHECK_ANS) {}
        public ContentsErrorCode ErrorCode;
        

        
    } // end of 'GCOperationEventDetailCheckAnsPacket'
}
