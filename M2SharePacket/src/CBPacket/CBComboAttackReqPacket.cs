/*
 * Carries an attacker key, an AttackTargetInfo list, a damage percent, a seed and sync values, and
 * passes 21. Its fields are those of CBSkillAttackReqPacket without SkillId and IsSkillCasting.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBComboAttackReqPacket : PacketBase
    {
        public Byte AttackerKey;
        public List<AttackTargetInfo> AttackTargetInfoList;
        public Int32 DamagePercent;
        public Int32 AttackerSeed;
        public Int32 SyncId;
        public Byte SyncFlag;
        public Int32 ElpasedTime;
        public CBComboAttackReqPacket() : base(21) {}
    }
}
