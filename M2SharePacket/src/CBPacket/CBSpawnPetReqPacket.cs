/*
 * Carries a caster byte, a SharedVector3 position and a Single rotation, passing 55 to the
 * PacketBase constructor.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBSpawnPetReqPacket : PacketBase
    {
        public Byte CasterIndex;
        public SharedVector3 Position;
        public Single Rotation;
        public CBSpawnPetReqPacket() : base(55) {}
    }
}
