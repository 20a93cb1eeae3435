/*
 * Matches the caster byte, position and rotation fields of CBSpawnPetReqPacket, passing 56 where
 * the request passes 55.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCSpawnPetResPacket : PacketBase
    {
        public Byte CasterIndex;
        public SharedVector3 Position;
        public Single Rotation;
        public BCSpawnPetResPacket() : base(56) {}
    }
}
