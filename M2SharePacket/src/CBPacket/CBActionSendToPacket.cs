/*
 * Carries one byte slot, SendToSlot, and passes 14 to the PacketBase constructor.
 */
using ProtoBuf;
using System;
using SytaVia;

namespace M2Share.Packet.CBPacket
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
    public class CBActionSendToPacket : PacketBase
    {
        public Byte SendToSlot;
        public CBActionSendToPacket() : base(14) {}
    }
}
