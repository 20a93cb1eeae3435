/*
 * Traceable request pairing a SkillBookItemId with a second int Id; the constructor passes 3715 to
 * the base.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGUseSkillBookReqPacket : TraceablePacketBase
    {
        public int SkillBookItemId;
        public int Id;
        public CGUseSkillBookReqPacket() : base(3715) { }
    }
}
