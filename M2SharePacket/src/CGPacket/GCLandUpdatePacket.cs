/*
 * Response tagged GC_LAND_UPDATE_ANS that carries one LandData; protobuf-net infers its tags from
 * the alphabetical order of the public field names.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] 
    public class GCLandUpdatePacket : PacketBase
    {
        public GCLandUpdatePacket() : base((ushort)ePacketType.GC_LAND_UPDATE_ANS) {}
        public LandData LandData;
        

        
    } // end of 'GCLandUpdatePacket'
}
