/*
 * Has the same caster byte, SharedVector3 position and Single rotation as
 * CBPlayKnockdownReqPacket, differing only in passing 60 instead of 59.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCPlayKnockdownResPacket : PacketBase
    {
        public Byte CasterIndex;
        public SharedVector3 Position;
        public Single Rotation;
        public BCPlayKnockdownResPacket() : base(60) {}
    }
}
