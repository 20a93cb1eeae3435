/*
 * Protobuf message carrying a ClassId, a SkillId and a DetermineItemId under the
 * CGDetermineSkillLevelReq code.
 */
using SytaVia;
using ProtoBuf;
using System;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CGDetermineSkillLevelReqPacket : TraceablePacketBase
    {
        public int ClassId;
        public int SkillId;
        public int DetermineItemId;
        public CGDetermineSkillLevelReqPacket() : base((int) GC.Code.CGDetermineSkillLevelReq)
        {
        }
    }
}
