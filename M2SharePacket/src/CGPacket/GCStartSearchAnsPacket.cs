/*
 * Protobuf-net answer tagged GC_StartSearchAns that returns the error code, the affected building
 * data, and the int id of the building search table entry used.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartSearchAnsPacket : PacketBase
    {
        public GCStartSearchAnsPacket() : base((short)PacketType.GC_StartSearchAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public BuildingDataBase BuildingData;
        public int BuildingSearchTableId;
    }
}
