/*
 * Protobuf message carrying an int ClassId and a SkillTreeType value, constructed over
 * TraceablePacketBase with a fixed number.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGResetSkillTreeReqPacket : TraceablePacketBase
    {
        public int ClassId;
        public SkillTreeType Type;

        public CGResetSkillTreeReqPacket() : base(3721)
        {
        }
    }
}
