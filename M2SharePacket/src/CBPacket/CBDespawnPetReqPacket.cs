/*
 * Holds a single CasterIndex byte and passes 57 to the PacketBase constructor.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBDespawnPetReqPacket : PacketBase
    {
        public Byte CasterIndex;
        public CBDespawnPetReqPacket() : base(57) {}
    }
}
