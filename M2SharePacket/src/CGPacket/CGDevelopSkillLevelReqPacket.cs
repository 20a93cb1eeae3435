/*
 * Protobuf message carrying a ClassId, a SkillId and a byte TargetLevel (0 to 255) under
 * CGDevelopSkillLevelReq.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDevelopSkillLevelReqPacket : TraceablePacketBase
    {
        public int ClassId;
        public int SkillId;
        public byte TargetLevel;
        public CGDevelopSkillLevelReqPacket() : base((int) GC.Code.CGDevelopSkillLevelReq)
        {
        }
    }
}
