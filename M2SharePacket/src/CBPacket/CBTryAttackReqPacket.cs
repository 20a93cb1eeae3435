/*
 * Carries a caster byte, position, rotation, ComboIndex, SyncId and TargetId, passing 53. The
 * implicit tags by name run CasterIndex, ComboIndex, Position, Rotation, SyncId, TargetId.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBTryAttackReqPacket : PacketBase
    {
        public Byte CasterIndex;
        public SharedVector3 Position;
        public Single Rotation;
        public Int32 ComboIndex;
        public Int32 SyncId;
        public Int32 TargetId;
        public CBTryAttackReqPacket() : base(53) {}
    }
}
