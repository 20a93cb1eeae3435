/*
 * Protobuf-net answer tagged GC_StartBuildingAns that carries building data and the error code.
 * Declaration order does not affect the wire format, because tags follow field names.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCStartBuildingAnsPacket : PacketBase
    {
        public GCStartBuildingAnsPacket() : base((short)PacketType.GC_StartBuildingAns)
        {
        }

        public BuildingDataBase BuildingData;
        public ContentsErrorCode ErrorCode;
    }
}
