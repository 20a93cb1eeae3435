/*
 * PacketBase reply with an error code, a PcClassData and two int sub-class values; the constructor
 * passes 3079 to the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCChangeRepresentClassAnsPacket : PacketBase
    {
        public ContentsErrorCode ErrorCode;
        public PcClassData RepresentClassData;
        public int RepresentSubClass1;
        public int RepresentSubClass2;
        public GCChangeRepresentClassAnsPacket() : base(3079) { }
    }
}
