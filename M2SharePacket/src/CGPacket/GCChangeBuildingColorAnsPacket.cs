/*
 * PacketBase reply with a byte SiteIndex, two short color table ids, two short indexes and an
 * error code; the base gets 526.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChangeBuildingColorAnsPacket : PacketBase
    {
        public byte SiteIndex;
        public short ColorTableIdA;
        public short ColorTableIdB;
        public short IndexA;
        public short IndexB;
        public ContentsErrorCode ErrorCode;
        public GCChangeBuildingColorAnsPacket() : base(526) { }
    }
}
