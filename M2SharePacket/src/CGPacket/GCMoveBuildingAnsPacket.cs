/*
 * Answer tagged GC_MOVE_BUILDING_ANS that carries only a ContentsErrorCode; no building id or
 * position is returned.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCMoveBuildingAnsPacket : PacketBase
    {
        public GCMoveBuildingAnsPacket() : base((ushort)ePacketType.GC_MOVE_BUILDING_ANS) {}
        public ContentsErrorCode ErrorCode;
        

        
    } // end of 'GCMoveBuildingAnsPacket'
}
