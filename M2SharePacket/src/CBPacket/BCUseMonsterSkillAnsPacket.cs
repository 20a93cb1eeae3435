/*
 * Identifies a room object by a byte and carries SkillId and MosterSeed, passing 33. The
 * name-ordered tags are MonsterRoomObjId, MosterSeed, SkillId.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCUseMonsterSkillAnsPacket : PacketBase
    {
        public Byte MonsterRoomObjId;
        public Int32 SkillId;
        public Int32 MosterSeed;
        public BCUseMonsterSkillAnsPacket() : base(33) {}
    }
}
