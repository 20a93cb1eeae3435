/*
 * Protobuf-net answer tagged GC_UpdateSkillListAns that describes a skill list by owner, with an
 * IsNpc flag, an int id, a long database id and the skill tree type. The list starts empty rather
 * than null.
 */
using System.Collections.Generic;
using ProtoBuf;
using SytaVia;

namespace M2Share.Packet.CGPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class GCUpdateSkillListAnsPacket : PacketBase
    {
        public GCUpdateSkillListAnsPacket() : base((short)PacketType.GC_UpdateSkillListAns)
        {
        }

        public bool IsNpc;
        public int Id;
        public long DbId;
        public SkillTreeType SkillTreeType;
        public List<BaseSkillData> SkillDataList = new List<BaseSkillData>();
    }
}
