/*
 * Passes 1937 to PacketBase with an error code, a byte place id and an IsCancel flag that reads
 * false when unset.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCGuildWarSelectStageAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public byte PlaceId;
        public bool IsCancel;

        public GCGuildWarSelectStageAnsPacket()
            : base(1937)
        {
        }
    }
}
