/*
 * Protobuf message carrying an int ClassId and a SkillTreeType value; the constructor passes a
 * fixed number to TraceablePacketBase.
 */
using SytaVia;
using ProtoBuf;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CGSelectSkillTreeReqPacket : TraceablePacketBase
    {
        public int ClassId;
        public SkillTreeType Type;

        public CGSelectSkillTreeReqPacket() : base(3719)
        {
        }
    }
}
