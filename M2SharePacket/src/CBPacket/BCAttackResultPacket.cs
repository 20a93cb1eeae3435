/*
 * Carries an attacker key, a skill id, a seed, a damage percent, sync values and combo results,
 * and passes 23 to PacketBase.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCAttackResultPacket : PacketBase
    {
        public Byte AttackerKey;
        public Int32 SkillId;
        public Int32 AttackerSeed;
        public Int32 DamagePercent;
        public Int32 SyncId;
        public Int32 BattleSkillElapseTime;
        public Byte SyncFlag;
        /// <summary>
        /// Null and empty lists both serialize to nothing, so receivers may read null here.
        /// </summary>
        public List<ComboAttackResult> ComboAttackResultList;
        public BCAttackResultPacket() : base(23) {}
    }
}
