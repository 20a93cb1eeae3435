/*
 * Carries an attacker key, an AttackTargetInfo list, SkillId, a damage percent, a seed, an
 * IsSkillCasting flag and sync values, passing 22.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBSkillAttackReqPacket : PacketBase
    {
        public Byte AttackerKey;
        public List<AttackTargetInfo> AttackTargetInfoList;
        public Int32 SkillId;
        public Int32 DamagePercent;
        public Int32 AttackerSeed;
        /// <summary>
        /// False is the protobuf default and is not written, so an absent value reads back as
        /// false.
        /// </summary>
        public bool IsSkillCasting;
        public Int32 SyncId;
        public Byte SyncFlag;
        public Int32 ElpasedTime;
        public CBSkillAttackReqPacket() : base(22) {}
    }
}
