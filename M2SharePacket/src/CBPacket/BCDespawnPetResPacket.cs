/*
 * Has the same single CasterIndex byte as CBDespawnPetReqPacket but passes 58 instead of 57.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class BCDespawnPetResPacket : PacketBase
    {
        public Byte CasterIndex;
        public BCDespawnPetResPacket() : base(58) {}
    }
}
