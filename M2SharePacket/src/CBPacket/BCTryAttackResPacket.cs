/*
 * Holds the same caster byte, position, rotation, combo index, sync id and target id as
 * CBTryAttackReqPacket, passing 54 rather than 53.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCTryAttackResPacket : PacketBase
    {
        public Byte CasterIndex;
        public SharedVector3 Position;
        public Single Rotation;
        public Int32 ComboIndex;
        public Int32 SyncId;
        public Int32 TargetId;
        public BCTryAttackResPacket() : base(54) {}
    }
}
