/*
 * Answer tagged GC_MOVE_TO_DEPOT_ANS whose only field of its own is a ContentsErrorCode.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMoveToDepotAnsPacket : PacketBase
    {
        public GCMoveToDepotAnsPacket() : base((ushort)ePacketType.GC_MOVE_TO_DEPOT_ANS) {}
        public ContentsErrorCode ErrorCode;
        

        
    } // end of 'GCMoveToDepotAnsPacket'
}
