/*
 * Sends a caster key, skill id, random seed, position, rotation, target id and sync id under 27.
 * BCSkillCastNotifyPacket carries these plus two more fields.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBSkillCastReqPacket : PacketBase
    {
        public Byte AttackerKey;
        public Int32 SkillId;
        public Int32 RandomSeed;
        public SharedVector3 Position;
        public Single Rotation;
        public Int32 TargetId;
        public Int32 SyncId;
        public CBSkillCastReqPacket() : base(27) {}
    }
}
