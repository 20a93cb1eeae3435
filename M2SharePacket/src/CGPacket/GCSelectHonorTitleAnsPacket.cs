/*
 * Protobuf-net answer tagged GC_SelectHonorTitleAns that returns an error code and the int item
 * table id of the selected title.
 */
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCSelectHonorTitleAnsPacket : PacketBase
    {
        public GCSelectHonorTitleAnsPacket() : base((short)PacketType.GC_SelectHonorTitleAns)
        {
        }

        public ContentsErrorCode ErrorCode;
        public int ItemTableId;
    }
}
