/*
 * Repeats every field of CBSkillCastReqPacket, adds ResetSkillGroup and CastSequenceID, and passes
 * 28 instead of 27.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCSkillCastNotifyPacket : PacketBase
    {
        public Byte AttackerKey;
        public Int32 SkillId;
        public Int32 RandomSeed;
        /// <summary>
        /// Strings default to null, and protobuf-net leaves null strings off the wire.
        /// </summary>
        public String ResetSkillGroup;
        public SharedVector3 Position;
        public Single Rotation;
        public Int32 TargetId;
        public Int32 SyncId;
        public UInt16 CastSequenceID;
        public BCSkillCastNotifyPacket() : base(28) {}
    }
}
